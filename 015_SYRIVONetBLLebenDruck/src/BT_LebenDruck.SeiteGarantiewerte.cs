/*
 * Builds the guaranteed-values print page of a life or pension contract by appending print blocks
 * to m_variantenListe in the order the code runs. Product facts are read once from _elProdHv and
 * _hvProd and turned into boolean flags, a table length idauerRW and a half-table row count. Every
 * later step picks templates, text variables and row or column deletions from those values. The
 * page gets headers, a title group, the main value table, a supplementary-insurance table, an AVmG
 * table and footnote blocks. idauerRW, iAnzahlZeilenMax, bdiG1 and bdiG2 are reused across
 * sections, so their values depend on which earlier sections ran.
 */
namespace SYRIVO.Net.BL.LebenDruck {
	
	#region Using-Deklarationen
	using SYRIVO.Net.BL.Basis;
	using SYRIVO.Net.BL.BasisDruck;
	using SYRIVO.Net.DM.Bipro.Datentypen;
	using SYRIVO.Net.DM.Bipro.Leben;
	using SYRIVO.Net.DM.Bipro.Tarifierung;
	using SYRIVO.Net.DM.Druck;
	using SYRIVO.Net.DM.Zendelio.Leben;
	using SYRIVO.Net.BL.LebenBasis;
	using System;
	using System.Linq;
	using BT_Produkt = SYRIVO.Net.DM.Bipro.Leben.BT_Produkt;
	
	#endregion
	
	public partial class BT_LebenDruck : BT_LebenBasis {
		/// <summary>
		/// Druckseite Garantiewerte
		/// </summary>
		public void seiteGarantiewerte() {
			// TarifEndung results are kept as nullable ints. In C# a null value fails every == and
			// < comparison and passes every != comparison. So a missing ending drops a product out
			// of each flag that asks for a specific ending, but does not exclude it where the code
			// only rules an ending out.
			int? ibiTarifendungPS = this.TarifEndung(_elProdHv, 2);
			int? ibiTarifendungFV = this.TarifEndung(_elProdHv, 1);
			bool bolBeitragsfrei = false;
			// A single payment (Einmalig_6) makes the whole page treat the contract as
			// premium-free. bolBeitragsfrei removes the premium-free column in several tables,
			// selects the Rückkaufswerte wording in the title, and skips both the
			// supplementary-insurance table and the GW_FBuz footnote.
			if (_elProdHv.GetZahlweise() == BT_ST_Zahlungsweise.Einmalig_6) {
				bolBeitragsfrei = true;
			}
			bool bolBeiProduktEinzelzusatzunfall = true;
			// TarifEndung with argument 4 is compared with 2800 here and again for
			// bolBeiProduktCo. Given the same result, the two flags are always opposite. Below
			// 2800 sets bolBeiProduktCo and clears bolBeiProduktEinzelzusatzunfall. A value of
			// 2800 or more, or a null result, does the reverse.
			if (TarifEndung(_elProdHv, 4) < 2800) {
				bolBeiProduktEinzelzusatzunfall = false;
			}
			// Starts false and becomes true only after the supplementary-insurance table or the
			// AVmG row table has been appended. The GW_FBuz and GW_FAPD footnotes then use
			// Standard spacing instead of Abstand2.
			bool bolStandaloneDU = false;
			bool bolBeiProduktCo = TarifEndung(_elProdHv, 4) < 2800;
			
			// Both reset calls run on _hvProd before any flag, duration or value history is read
			// from it further down.
			ResetUeberschuesse(_hvProd);
			ResetUeberschuesseZuzahlung(_hvProd);
			// Distance from the insured person's entry age to 100, clamped at zero. Entry age 35
			// gives 65, and entry age 103 gives 0 instead of a negative number. It is the table
			// length for bolRisiko products and the number of years added to the contract start
			// for their Beginn date.
			int alter = Math.Max(0, 100 - EintrittsalterVp(_hvProd));
			
			// bdiD1 is a header block that is never added to m_variantenListe directly. It is
			// attached as TabellenKopf to the AVmG closing block and to most footnote blocks
			// further down, each time together with the footer bdiD99. SeitenzaehlerAusgeben
			// switches page counting on for it.
			var bdiD1 = new BT_DruckInfoErweitert("AV_KopfUm") { VariantenNrInReport = 11, Abstand = BT_BausteinAbstand.KeinAbstand, ElmevexName = "BT_Leben_VVG.elmevex", ZusatzInfo = BT_BausteinZusatzInfo.unverschieblich };
			bdiD1.SeitenzaehlerAusgeben = true;
			bdiD1.VariablenListe.Add(new BT_DruckVarWert("Angebot", "Vertragsspezifische Informationen"));
			bdiD1.VariablenListe.Add(new BT_DruckVarWert("Tarifstring", Tarifstring(_hvProd)));
			bdiD1.VariablenListe.Add(new BT_DruckVarWert("Nachname", ""));
			
			// Footer counterpart of bdiD1, marked as a group footer. Like bdiD1 it is only
			// referenced through FussBaustein and is not appended on its own.
			BT_DruckInfoErweitert bdiD99 = new BT_DruckInfoErweitert("AV_Fuss") { VariantenNrInReport = 12, ZusatzInfo = BT_BausteinZusatzInfo.fussUnverschieblich, FussAusgabe = BT_BausteinFussAusgeben.gruppenFussElement, ElmevexName = "BT_Leben_VVG.elmevex" };
			// Logodruck
			AllgemeinDruckFormulare.AnhaengenLogos(_hvProd, ref m_variantenListe, Daten.Vermittler, false, false, true, false);
			
			// AnhaengenLogos receives m_variantenListe by ref, so any logo blocks it adds come
			// before these two AV_Kopf headers. The first header carries a fixed title. bdi2
			// carries the tariff string in font size 10, with large spacing and a fixed position.
			var bdi1 = new BT_DruckInfo("AV_Kopf") { VariantenNrInReport = 10, Abstand = BT_BausteinAbstand.KeinAbstand, ElmevexName = "BT_Leben_VVG.elmevex" };
			bdi1.VariablenListe.Add(new BT_DruckVarWert("Angebot", "Vertragsspezifische Informationen"));
			bdi1.VariablenListe.Add(new BT_DruckVarWert("Nachname", ""));
			m_variantenListe.Add(bdi1);
			
			BT_DruckInfoErweitert bdi2 = new BT_DruckInfoErweitert("AV_Kopf") { VariantenNrInReport = 10, Abstand = BT_BausteinAbstand.Gross, ZusatzInfo = BT_BausteinZusatzInfo.unverschieblich };
			bdi2.VariablenListe.Add(new BT_DruckVarWert("Angebot", Tarifstring(_hvProd)));
			bdi2.VariablenListe.Add(new BT_DruckVarWert("Nachname", ""));
			bdi2.SchriftsetzenJa = true;
			bdi2.Schriftgroesse = 10;
			m_variantenListe.Add(bdi2);
			
			// bolStornoaffRestwert requires bolBeitragsfrei on top of the fund-linked pension, PS
			// ending 70 and security-concept tests, so it is only ever true for premium-free
			// contracts. It removes bolLwKapitalisierung, adds the NPTxt warning and the *) marker
			// for V-tariffs, and keeps row 8 of the first GW_FRente footnote.
			bool bolStornoaffRestwert = (_elProdHv.IstFondsgebunden() && _elProdHv.IstRententarif() && ibiTarifendungPS == 70 && _elProdHv.HatSicherungskonzept()) && bolBeitragsfrei;
			// Conventional V-tariff pensions with FV ending 1, minus PS ending 11, the two listed
			// four-place endings and DAX pensions. Because != is true for null, a missing PS or
			// four-place ending still lets a product through here.
			bool bolEigeneBedingungFVV = _elProdHv.IstRententarif() && _hvProd.IstVTarif() && ibiTarifendungFV == 1 && ibiTarifendungPS != 11 && TarifEndung(_elProdHv, 4) != 2501 && TarifEndung(_elProdHv, 4) != 2561 && _elProdHv.IstKonventionell() && !_elProdHv.IstDaxRente();
			// Conventional N or NV products other than risk insurance and PS ending 23. The flag
			// feeds the risk-style wording, the life-table layout and the GW_FLeben footnotes.
			bool bolUnterjaehrigRisiko = (_elProdHv.IstN() || _elProdHv.IstNV()) && ibiTarifendungPS != 23 && !_elProdHv.IstRisikoversicherung() && _elProdHv.IstKonventionell();
			
			// The FR flags split NR and NCR pension products by FV ending and product kind.
			// bolNurFRVariante needs FV 1 and excludes V-tariffs. bolFRVariante needs FV 2 or 5.
			// bolFRVariante8 needs FV 8 or 9 and a Basisrente. bolFRRR covers concept tariffs or
			// NRP products. The if-chains below test the flags in a fixed order, so where more
			// than one holds, the first one tested decides.
			bool bolNurFRVariante = _elProdHv.IstNR() && ibiTarifendungFV == 1 && !_elProdHv.IstKonzeptTarif() && !_elProdHv.IstBasisRente() && !_hvProd.IstPensionskasse() && !_hvProd.IstVTarif() && !_elProdHv.IstDaxRente();
			bool bolFRVariante = (_elProdHv.IstNR() || _elProdHv.IstNCR()) && (ibiTarifendungFV == 2 || ibiTarifendungFV == 5) && !_elProdHv.IstKonzeptTarif() && !_elProdHv.IstBasisRente() && !_hvProd.IstPensionskasse();
			bool bolFRVariante8 = (_elProdHv.IstNR() || _elProdHv.IstNCR()) && (ibiTarifendungFV == 8 || ibiTarifendungFV == 9) && _elProdHv.IstBasisRente() && !_elProdHv.IstDaxRente();
			bool bolFRRR = ((_elProdHv.IstNR() || _elProdHv.IstNCR()) && _elProdHv.IstKonzeptTarif() && !_elProdHv.IstBasisRente() && (!(ibiTarifendungFV == 5 || ibiTarifendungFV == 1) || !_hvProd.IstVTarif())) || (_elProdHv.IstNRP() && !_elProdHv.IstDaxRente() && !bolBeitragsfrei && !_hvProd.IstVTarif());
			bool bolFRZulagenRente = (_elProdHv.IstNR() || _elProdHv.IstNCR()) && _elProdHv.IstZulagenRente();
			bool bolFondPlusCo = _elProdHv.IstNCR();
			bool bolRisiko = false;
			// bolRisiko is set only for IstN products, and then only for PS endings 23 or 33. Such
			// products use alter as their table length and print a Beginn date that lies alter
			// years after the contract start.
			if (_elProdHv.IstN()) {
				bolRisiko = ibiTarifendungPS == 23 || ibiTarifendungPS == 33;
			}
			bool bolFRFond = false;
			// bolFRFond is set from !bolBeitragsfrei, while bolFRPensionskasse below requires
			// bolBeitragsfrei. The two flags can therefore never be true together: a Pensionskasse
			// product with FV 1 or 5 gets bolFRFond while premiums are paid and bolFRPensionskasse
			// once it is premium-free.
			if ((_hvProd.IstPensionskasse() && (ibiTarifendungFV == 1 || ibiTarifendungFV == 5)) || (_elProdHv.IstNR() && ibiTarifendungFV == 5 && _hvProd.IstVTarif())) {
				bolFRFond = !bolBeitragsfrei;
			}
			bool bolFRPensionskasse = (((_elProdHv.IstNR() || _elProdHv.IstNRP()) && ibiTarifendungFV == 1 && _hvProd.IstVTarif()) || (_hvProd.IstPensionskasse() && (ibiTarifendungFV == 1 || ibiTarifendungFV == 5))) && bolBeitragsfrei && !_elProdHv.IstDaxRente();
			bool bolFRHvpk = _hvProd.IstPensionskasse() && ibiTarifendungFV == 2;
			// Any of the four listed rider-style main products counts as bolZusatzunfall. These
			// products get Jahresrente wording, their own head variant GW_EIbua and the GW_FIBU
			// footnote.
			bool bolZusatzunfall = _elProdHv.IstIbu() || _elProdHv.IstSbu() || _elProdHv.IstSbuP() || _elProdHv.IstSgu();
			// bolStaUn switches the table length to age 85, adds the RueckWert and gewaehrt texts
			// to the title, and selects the Pflege and Karenz lines of GW_FIBU.
			bool bolStaUn = _elProdHv.IstNP();
			// FLV
			bool bolFLV = _elProdHv.IstFLV() && ibiTarifendungPS != 11;
			// FLV-Abrufmodell
			bool bolFLVAbrufmodell = _elProdHv.IstFLV() && ibiTarifendungPS == 11;
			// Fund-pension variants outside Pensionskasse, Basisrente, Zulagenrente and
			// Pensionsfonds, unless bolStornoaffRestwert already claims the product. The two flags
			// therefore never hold together.
			bool bolLwKapitalisierung = ((_elProdHv.IstNFR() || _elProdHv.IstNFCR() || _elProdHv.IstNFRP()) && !_hvProd.IstPensionskasse() && !_elProdHv.IstBasisRente() && !_elProdHv.IstZulagenRente() && !_hvProd.IstPensionsfonds()) && !(bolStornoaffRestwert);
			// bolLgw is not a table type of its own. It only decides row deletions in the title
			// table and in GW_FFLV, and it enables the GW_FBAV footnote.
			bool bolLgw = (_elProdHv.IstFondsgebunden() && _elProdHv.IstRententarif() && ibiTarifendungPS == 50) || (_elProdHv.IstNFR() && (ibiTarifendungPS == 50 || ibiTarifendungPS == 52) && _elProdHv.HatSicherungskonzept() && !_hvProd.IstPensionskasse());
			bool bolBuz = _elProdHv.IstFondsgebunden() && _elProdHv.IstBasisRente();
			bool bolBuz2 = _elProdHv.IstFondsgebunden() && _elProdHv.IstZulagenRente();
			// Pensionskasse pensions with PS endings 50, 52 or 70. They share the GW_EFonda layout
			// with bolLwKapitalisierung and always get the *) marker there.
			bool bolPKRent = _hvProd.IstPensionskasse() && _elProdHv.IstRententarif() && (ibiTarifendungPS == 50 || ibiTarifendungPS == 52 || ibiTarifendungPS == 70);
			bool bolFRPensionsfonds = _hvProd.IstPensionsfonds() && _elProdHv.IstGTarif() && _elProdHv.IstFondsgebunden();
			bool bolRDE = _elProdHv.IstKapitalisierungstarif();
			bool bolRIET = _elProdHv.IstRisikoversicherung();
			bool bolZue = false;
			// bolNPRAbzinsd joins the pension-table group and the pension footnotes, but it has no
			// title-text branch of its own.
			bool bolNPRAbzinsd = (_elProdHv.IstNRP()) && !_hvProd.IstDaxRente();
			// DAX
			bool bolDAX = _hvProd.IstDaxRente() && !_hvProd.IstVTarif() && !_hvProd.IstBasisRente();
			bool bolDAXClub = _hvProd.IstDaxRente() && _hvProd.IstVTarif();
			// DAX fuer KonzeptBasisRente
			bool bolDAXKonzeptBasisRente = _hvProd.IstDaxRente() && _hvProd.IstBasisRente();
			// bolNs products have no title row of their own: they get the prämienfreie
			// Versicherungssummen wording, the GW_ENESa table, and the shortened GW_FBuz and
			// GW_FLeben footnotes.
			bool bolNs = _elProdHv.IstNES();
			
			// stBeruf is the word stem that is joined with a hyphen into compounds, while stBeruf2
			// is the standalone noun. The branches are checked in order, so Euz wins over Baz, and
			// Baz wins over a pupil or student BU.
			string stBeruf = "Berufsunfähigkeits";
			string stBeruf2 = "Berufsunfähigkeit";
			if (_hvProd.HatEuz()) {
				stBeruf = "Erwerbsunfähigkeits";
				stBeruf2 = "Erwerbsunfähigkeit";
			} else if (_hvProd.HatBaz()) {
				stBeruf = "Erwerbsausfall";
				stBeruf2 = "Erwerbsausfall";
			} else if (_hvProd.HatSchuelerBU(PersonenListe) || _hvProd.HatStudentBU(PersonenListe)) {
				stBeruf = "Schulunfähigkeits";
				stBeruf2 = "Schul- bzw. Erwerbsunfähigkeit";
			}
			
			// Tabellendauer
			int idauerRW = _elProdHv.DauerInJahren() ?? 0;
			// Table length in years. The default read on the line above is always replaced by one
			// of these branches. Examples at entry age 40: bolStaUn gives 85−40 = 45;
			// bolFLVAbrufmodell gives 85−40−1 = 44; bolRisiko gives alter, which is 60.
			if (bolStaUn) {
				idauerRW = Math.Max(0, (85 - EintrittsalterVp(_hvProd)));
			} else if (bolRisiko) {
				idauerRW = alter;
			} else if (bolFLVAbrufmodell) {
				idauerRW = Math.Max(0, (85 - EintrittsalterVp(_hvProd) - 1));
			} else {
				int ilaufzeit = _elProdHv.DauerInJahren() ?? 0;
				// For all other products the length is the term minus the Abrufphase minus one,
				// and never below zero. A term of 30 years with a 5-year Abrufphase gives 24. A
				// term that also carries extra months counts one year more, giving 25.
				idauerRW = Math.Max((ilaufzeit - (_elProdHv.GetAbrufphaseJahre() ?? 0) - 1), 0);
				if (_elProdHv.Dauer != null && (_elProdHv.Dauer.LaufzeitMonate ?? 0) > 0) {
					idauerRW++;
				}
			}
			// Zulagenrente products get one more table year on top of whichever branch ran above.
			// For example, 24 becomes 25.
			if (_elProdHv.IstZulagenRente()) {
				idauerRW++;
			}
			
			// Rows per half table, rounded up, because every printed row holds one entry on the
			// left and one on the right. For 25 years: 25/2 = 12, and 24 < 25 raises the count to
			// 13. For 24 years the count stays 12.
			int iAnzahlZeilenMax = idauerRW / 2;
			if (iAnzahlZeilenMax * 2 < idauerRW) {
				iAnzahlZeilenMax = iAnzahlZeilenMax + 1;
			}
			// A one-year table keeps its single row but has idauerRW set to 0. Every right-half
			// test i + iAnzahlZeilenMax < idauerRW then fails, and Math.Min(4, idauerRW − 1)
			// becomes −1, so no row gets the **) marker.
			if (idauerRW == 1) {
				iAnzahlZeilenMax = 1;
				idauerRW = 0;
			}
			
			// afws and spnzeile pairs hold the BU rent block of the insured person and, inside it,
			// the first history with ArtID BeitragsfreieSummeFuer_193. Each stays null when the
			// person has no such rider or the history is missing. The later tables treat null as
			// an empty column.
			BT_Verlauf afwsBuzJahrWertRente = null;
			BT_ArbeitskraftAbsicherung spnzeileBuzJahrRestWert = null;
			if (_hvProd.RraRdRrJn(insuredPerson)) {
				spnzeileBuzJahrRestWert = _hvProd.GetBuzRenteROderRaOderRd(insuredPerson);
				if (spnzeileBuzJahrRestWert != null) {
					afwsBuzJahrWertRente = spnzeileBuzJahrRestWert.Verlauf.FirstOrDefault(p => p.ArtID == BT_EnumLeistungsArtVerlaufEintragErweitert.BeitragsfreieSummeFuer_193);
				}
			}
			BT_Verlauf afwsBuzJahrWertRenteMv = null;
			BT_ArbeitskraftAbsicherung spnzeileBuzJahrRestWertMv = null;
			// The co-insured person is checked for null before RraRdRrJn is called. Without a
			// co-insured person, both Mv variables stay null.
			if (mitversicherterPerson != null && _hvProd.RraRdRrJn(mitversicherterPerson)) {
				spnzeileBuzJahrRestWertMv = _hvProd.GetBuzRenteROderRaOderRd(mitversicherterPerson);
				if (spnzeileBuzJahrRestWertMv != null) {
					afwsBuzJahrWertRenteMv = spnzeileBuzJahrRestWertMv.Verlauf.FirstOrDefault(p => p.ArtID == BT_EnumLeistungsArtVerlaufEintragErweitert.BeitragsfreieSummeFuer_193);
				}
			}
			BT_Verlauf afwsUrJahrWert = null;
			BT_ArbeitskraftAbsicherung spnzeileUrJahrRestWert = null;
			// Same lookup for the accident rent block. Its premium-free history fills the Anfang2
			// column of the supplementary-insurance table.
			if (_hvProd.URJn(insuredPerson)) {
				spnzeileUrJahrRestWert = _hvProd.GetUnfallrenteUR(insuredPerson);  // Verlauf zur Urjn-Zusatzversicherung holen
				if (spnzeileUrJahrRestWert != null) {
					afwsUrJahrWert = spnzeileUrJahrRestWert.Verlauf.FirstOrDefault(p => p.ArtID == BT_EnumLeistungsArtVerlaufEintragErweitert.BeitragsfreieSummeFuer_193);
				}
			}
			BT_Verlauf afwsUrJahrWertMv = null;
			BT_ArbeitskraftAbsicherung spnzeileUrJahrRestWertMv = null;
			if (mitversicherterPerson != null && _hvProd.URJn(mitversicherterPerson)) {
				spnzeileUrJahrRestWertMv = _hvProd.GetUnfallrenteUR(mitversicherterPerson);  // Verlauf zur Urjn-Zusatzversicherung holen
				if (spnzeileUrJahrRestWertMv != null) {
					afwsUrJahrWertMv = spnzeileUrJahrRestWertMv.Verlauf.FirstOrDefault(p => p.ArtID == BT_EnumLeistungsArtVerlaufEintragErweitert.BeitragsfreieSummeFuer_193);
				}
			}
			// Transfer-value history of the main product. It is printed only in the Ende columns
			// of the Zulagenrente and Buz2 rows.
			BT_Verlauf afwsUeb = _hvProd.Verlauf.FirstOrDefault(p => p.ArtID == BT_EnumLeistungsArtVerlaufEintragErweitert.UebertragungswertBeiAVmG_207);
			
			// Container fuer alle Bausteine einer Druckseite
			BT_DruckInfoGruppen bdiG1 = new BT_DruckInfoGruppen("GW_Kopf") { VariantenNrInReport = 2000, Abstand = BT_BausteinAbstand.KeinAbstand, ErsterBausteinInGruppe = true, AnGruppeAnhaengen = true, ElmevexName = "BT_Leben_VVG.elmevex" };
			// BUDU names the kind of rider in the title. With both an accident and a BU rider it
			// combines stBeruf with the accident wording. With only an accident rider it uses the
			// accident wording alone. Otherwise it uses stBeruf followed by a hyphen.
			if (_hvProd.URJn(insuredPerson) && _hvProd.RraRdRrJn(insuredPerson)) {
				bdiG1.VariablenListe.Add(new BT_DruckVarWert("BUDU", stBeruf + "-Zusatzversicherung und der Unfall-Berufsunfähigkeits-"));
			} else if (_hvProd.URJn(insuredPerson)) {
				bdiG1.VariablenListe.Add(new BT_DruckVarWert("BUDU", "Unfall-Berufsunfähigkeits-"));
			} else {
				bdiG1.VariablenListe.Add(new BT_DruckVarWert("BUDU", stBeruf + "-"));
			}
			
			// Tabelle1
			BT_DruckInfoErweitert bdiG11 = new BT_DruckInfoErweitert("Tabelle") { ZusatzInfo = BT_BausteinZusatzInfo.unverschieblich };
			// RueckWert and gewaehrt are added only for bolStaUn products.
			// bolBeiProduktEinzelzusatzunfall switches the wording from Rückkaufswert to
			// auszahlbarer Wert and adds the sentence stating that no surrender value is paid.
			// bolBeitragsfrei leaves the premium-free annuity out of the sentence.
			if (bolStaUn) {
				if (!bolBeiProduktEinzelzusatzunfall) {
					if (bolBeitragsfrei) {
						bdiG1.VariablenListe.Add(new BT_DruckVarWert("RueckWert", "ist der garantierte Rückkaufswert bei Kündigung des Vertrags angegeben."));
					} else {
						bdiG1.VariablenListe.Add(new BT_DruckVarWert("RueckWert", "sind der garantierte Rückkaufswert bei Kündigung des Vertrags und die beitragsfreie Jahresrente bei vorzeitiger Einstellung der Beitragszahlung angegeben."));
					}
					bdiG1.VariablenListe.Add(new BT_DruckVarWert("gewaehrt", "kein Rückkaufswert mehr gewährt."));
				} else {
					if (bolBeitragsfrei) {
						bdiG1.VariablenListe.Add(new BT_DruckVarWert("RueckWert", "ist der garantierte auszahlbare Wert bei Kündigung des Vertrags angegeben."));
					} else {
						bdiG1.VariablenListe.Add(new BT_DruckVarWert("RueckWert", "sind der garantierte auszahlbare Wert bei Kündigung des Vertrags und die beitragsfreie Jahresrente bei Umwandlung in eine beitragsfreie Versicherung angegeben."));
					}
					bdiG1.VariablenListe.Add(new BT_DruckVarWert("gewaehrt", "bei Kündigung kein Wert mehr gewährt. Ein Rückkaufswert nach § 169 VVG wird nicht ausgezahlt."));
				}
			}
			// Text1 is decided by the first branch that matches. Order matters. A premium-free
			// bolDAXKonzeptBasisRente or bolNs product keeps its own wording because those
			// branches come before the bolBeitragsfrei test. The bolStaUn branch further down is
			// reached only for contracts that are not premium-free.
			if (bolDAXKonzeptBasisRente) {
				bdiG1.VariablenListe.Add(new BT_DruckVarWert("Text1", "(prämienfreie Verrentungswerte)"));
			} else if (bolNs) {
				bdiG1.VariablenListe.Add(new BT_DruckVarWert("Text1", "(prämienfreie Versicherungssummen)"));
			} else if (bolStaUn && bolBeitragsfrei && bolBeiProduktEinzelzusatzunfall) {
				bdiG1.VariablenListe.Add(new BT_DruckVarWert("Text1", "(auszahlbare Werte bei Kündigung)"));
			} else if (bolBeitragsfrei || bolFLVAbrufmodell) {
				bdiG1.VariablenListe.Add(new BT_DruckVarWert("Text1", "(Rückkaufswerte)"));
			} else if (bolUnterjaehrigRisiko || bolRisiko || bolRIET) {
				// Inside the risk group, PS ending 94 prints only Rückkaufswerte. bolRIET products
				// add premium-free sums only when bolBeiProduktCo is true.
				if (ibiTarifendungPS == 94) {
					bdiG1.VariablenListe.Add(new BT_DruckVarWert("Text1", "(Rückkaufswerte)"));
				} else if (bolRIET) {
					if (bolBeiProduktCo) {
						bdiG1.VariablenListe.Add(new BT_DruckVarWert("Text1", "(Rückkaufswerte und beitragsfreie Versicherungssummen)"));
					} else {
						bdiG1.VariablenListe.Add(new BT_DruckVarWert("Text1", "(beitragsfreie Versicherungssummen)"));
					}
				} else {
					bdiG1.VariablenListe.Add(new BT_DruckVarWert("Text1", "(Rückkaufswerte und beitragsfreie Versicherungssummen)"));
				}
			} else if (bolDAX || bolDAXClub) {
				bdiG1.VariablenListe.Add(new BT_DruckVarWert("Text1", "(Rückkaufswerte und beitragsfreie Werte)"));
			} else if (bolNurFRVariante || bolFRVariante || bolFRRR || bolFondPlusCo || bolFRFond || bolFRHvpk || bolZue || bolEigeneBedingungFVV) {
				bdiG1.VariablenListe.Add(new BT_DruckVarWert("Text1", "(Rückkaufswerte und beitragsfreie Jahresrenten)"));
			} else if (bolStaUn) {
				if (!bolBeiProduktEinzelzusatzunfall) {
					bdiG1.VariablenListe.Add(new BT_DruckVarWert("Text1", "(Rückkaufswerte und beitragsfreie Jahresrenten)"));
				} else {
					bdiG1.VariablenListe.Add(new BT_DruckVarWert("Text1", "(auszahlbare Werte bei Kündigung und beitragsfreie Jahresrenten)"));
				}
			} else if (bolFRVariante8 || bolZusatzunfall) {
				if (IstSuperMELTENEXTarif(_hvProd)) {
					bdiG1.VariablenListe.Add(new BT_DruckVarWert("Text1", "(prämienfreie Jahresrenten)"));
				} else {
					bdiG1.VariablenListe.Add(new BT_DruckVarWert("Text1", "(beitragsfreie Jahresrenten)"));
				}
			} else if (bolFRZulagenRente) {
				bdiG1.VariablenListe.Add(new BT_DruckVarWert("Text1", "(Rückkaufswerte, Werte bei Übertragung des Vertrags und beitragsfreie Jahresrenten im Fall des Ruhenlassens)"));
			} else if (bolBuz2) {
				bdiG1.VariablenListe.Add(new BT_DruckVarWert("Text1", "(Rückkaufswerte, Werte bei Übertragung des Vertrags und beitragsfreie Verrentungswerte)"));
			} else if (bolFLV) {
				bdiG1.VariablenListe.Add(new BT_DruckVarWert("Text1", "(Rückkaufswerte und beitragsfreie Erlebensfallleistungen)"));
			} else if (bolLwKapitalisierung || bolPKRent) {
				bdiG1.VariablenListe.Add(new BT_DruckVarWert("Text1", "(Rückkaufswerte und beitragsfreie Verrentungswerte)"));
			} else if (bolBuz) {
				bdiG1.VariablenListe.Add(new BT_DruckVarWert("Text1", "(beitragsfreie Verrentungswerte)"));
			} else if (bolFRPensionsfonds) {
				bdiG1.VariablenListe.Add(new BT_DruckVarWert("Text1", "(Entwicklung des garantierten Versorgungskapitals)"));
			} else if (bolRDE) {
				bdiG1.VariablenListe.Add(new BT_DruckVarWert("Text1", "(Rückkaufswerte und beitragsfreie Kapitalendwerte)"));
			} else {
				bdiG1.VariablenListe.Add(new BT_DruckVarWert("Text1", ""));
			}
			
			// Par names the legal reference printed in the title. The first tariff test switches
			// to den Allgemeinen Bedingungen, bolRDE to § 5, and all other products use § 3 der
			// Tarifbedingungen. The GW_Fuss1 and GW_FRente footnotes repeat the same choice.
			if (IstSuperMELTENEXTarif(_hvProd)) {
				bdiG1.VariablenListe.Add(new BT_DruckVarWert("Par", "den Allgemeinen Bedingungen"));
			} else if (bolRDE) {
				bdiG1.VariablenListe.Add(new BT_DruckVarWert("Par", "§ 5 der Allgemeinen Bedingungen"));
			} else {
				bdiG1.VariablenListe.Add(new BT_DruckVarWert("Par", "§ 3 der Tarifbedingungen"));
			}
			
			// The warning that surrender is generally excluded is shown for bolFRFond, or for a
			// V-tariff with bolStornoaffRestwert. All other products get an empty NPTxt, so the
			// placeholder is always filled.
			if (bolFRFond || (bolStornoaffRestwert && _hvProd.IstVTarif())) {
				bdiG1.VariablenListe.Add(new BT_DruckVarWert("NPTxt", "Beachten Sie bitte, dass laut § 3 der Tarifbedingungen eine Kündigung Ihrer Versicherung mit Auszahlung des Rückkaufswertes in der Regel nicht möglich ist. Der im Folgenden angegebene garantierte Rückkaufswert kann nur dann ausgezahlt werden, wenn nach § 3 BetrAVG eine Abfindung zulässig ist und vom Versicherungsnehmer beantragt wird."));
			} else {
				bdiG1.VariablenListe.Add(new BT_DruckVarWert("NPTxt", ""));
			}
			
			bdiG1.VariablenListe.Add(new BT_DruckVarWert("GarTxt", "Garantiewerte"));
			bdiG1.VariablenListe.Add(new BT_DruckVarWert("ZVSTxt", "Zusatzversicherung"));
			// AbrufTxt uses Abrufzeitraum wording for tariffs with an Abrufzeitraum and Abrufphase
			// wording for all others. GW_FFLV and GW_FAPD repeat this choice.
			if (_hvProd.IstTarifMitAbrufzeitraum()) {
				bdiG1.VariablenListe.Add(new BT_DruckVarWert("AbrufTxt", "des Abrufzeitraums"));
			} else {
				bdiG1.VariablenListe.Add(new BT_DruckVarWert("AbrufTxt", "der Abrufphase"));
			}
			
			// bolDAXClub adds the surrender restriction to the vorzeitig sentence. The prämienfrei
			// tariff test switches to conversion wording. A BT_ArbeitskraftAbsicherung main
			// product with bolBeiProduktEinzelzusatzunfall also gets conversion wording, while
			// everything else refers to stopping premium payment early.
			if (bolDAXClub) {
				bdiG1.VariablenListe.Add(new BT_DruckVarWert("vorzeitig", "vorzeitiger Einstellung der Beitragszahlung angegeben. Beachten Sie bitte, dass laut den Allgemeinen Bedingungen eine Kündigung Ihrer Versicherung mit Auszahlung des Rückkaufswertes in der Regel nicht möglich ist. Der im Folgenden angegebene garantierte Rückkaufswert kann nur dann ausgezahlt werden, wenn nach § 3 BetrAVG eine Abfindung zulässig ist und vom Versicherungsnehmer beantragt wird."));
			} else if (IstSuperMELTENEXTarif(_hvProd)) {
				bdiG1.VariablenListe.Add(new BT_DruckVarWert("vorzeitig", "Umwandlung in eine prämienfreie Versicherung angegeben."));
			} else {
				if (_elProdHv is BT_ArbeitskraftAbsicherung && bolBeiProduktEinzelzusatzunfall) {
					bdiG1.VariablenListe.Add(new BT_DruckVarWert("vorzeitig", "Umwandlung in eine beitragsfreie Versicherung angegeben."));
				} else {
					bdiG1.VariablenListe.Add(new BT_DruckVarWert("vorzeitig", "vorzeitiger Einstellung der Beitragszahlung angegeben."));
				}
			}
			
			// an der Tabelle 1 zu loeschende Zeilen
			bdiG11.AddDeleteZeile(_delEineZeile: 17, _wieOft: 1);
			
			// Rows 15 to 17 of the title table are handled here; row 17 is already removed above.
			// bolRisiko drops row 15 and keeps 16, which takes the Beginn date: start date plus
			// alter years. Without an Abrufphase, or for the listed FLV and NFR cases, rows 15 and
			// 16 both go. Otherwise only row 16 goes.
			if (bolRisiko) {
				bdiG11.AddDeleteZeile(_delEineZeile: 15, _wieOft: 1);
				bdiG1.VariablenListe.Add(new BT_DruckVarWert("Beginn", _elProdHv.Beginn_DateTime.Value.AddYears(alter).ToString("dd.MM.yyyy")));
			} else {
				if ((_elProdHv.GetAbrufphaseJahre() ?? 0) == 0) {
					bdiG11.AddDeleteZeile(_delEineZeile: 15, _wieOft: 2);
				} else if ((_elProdHv.IstFLV() && !_elProdHv.IstGTarif()) || ((_elProdHv.IstNFR() || _elProdHv.IstNFCR()) && (!bolLgw && !_elProdHv.IstGTarif() && !_elProdHv.HatSicherungskonzept()))) {
					bdiG11.AddDeleteZeile(_delEineZeile: 15, _wieOft: 2);
				} else {
					bdiG11.AddDeleteZeile(_delEineZeile: 16, _wieOft: 1);
				}
			}
			
			// Row 14 goes when neither person has an RRaRd or UR rider, when the contract is
			// premium-free, or when TarifEndung with argument 4 is 2800 or more. This test uses
			// RRaRdJn, which is a different method from the RraRdRrJn used for the histories
			// above.
			if ((!_hvProd.RRaRdJn(insuredPerson) && !_hvProd.URJn(insuredPerson) && ((mitversicherterPerson == null || (!_hvProd.RRaRdJn(mitversicherterPerson) && !_hvProd.URJn(mitversicherterPerson))))) || bolBeitragsfrei) {
				bdiG11.AddDeleteZeile(14, 1);
			} else if (TarifEndung(_elProdHv, 4) >= 2900) {
				bdiG11.AddDeleteZeile(14, 1);
			}
			
			// Read as index ranges, each branch of this cascade passes rows 0 to 13 except one.
			// For example, bolFRPensionskasse passes 0–12 and keeps 13, and the premium-free
			// branch passes 13 and 0–11 and keeps 12. In the inner chain, bolRDE passes 12–13 and
			// 0–10 and keeps 11, and each later branch keeps one row lower.
			if (bolFRPensionskasse || (bolDAXClub && bolBeitragsfrei)) {
				bdiG11.AddDeleteZeile(_delEineZeile: 0, _wieOft: 13);
				
			} else if ((bolBeitragsfrei || bolFLVAbrufmodell) && !bolStaUn) {
				// Premium-free and FLV-Abrufmodell contracts that are not bolStaUn keep row 12.
				// Its Ihrer and VS variables switch between Kapitalisierungsvertrag and
				// Versicherung wording.
				bdiG11.AddDeleteZeile(_delEineZeile: 13, _wieOft: 1);
				bdiG11.AddDeleteZeile(_delEineZeile: 0, _wieOft: 12);
				if (_elProdHv.IstKapitalisierungstarif()) {
					bdiG1.VariablenListe.Add(new BT_DruckVarWert("Ihrer", "Ihres"));
					bdiG1.VariablenListe.Add(new BT_DruckVarWert("VS", "Kapitalisierungsvertrags."));
				} else {
					bdiG1.VariablenListe.Add(new BT_DruckVarWert("Ihrer", "Ihrer"));
					bdiG1.VariablenListe.Add(new BT_DruckVarWert("VS", "Versicherung."));
				}
				
			} else {
				// Rows 12 and 13 belong only to the two branches above, so every remaining case
				// removes them before choosing its single explanatory row below.
				bdiG11.AddDeleteZeile(_delEineZeile: 12, _wieOft: 2);
				
				if (bolRDE) {
					bdiG11.AddDeleteZeile(_delEineZeile: 0, _wieOft: 11);
				} else if (bolBuz2) {
					bdiG11.AddDeleteZeile(_delEineZeile: 10, _wieOft: 2);
					bdiG11.AddDeleteZeile(_delEineZeile: 0, _wieOft: 9);
				} else if (bolBuz) {
					bdiG11.AddDeleteZeile(_delEineZeile: 9, _wieOft: 3);
					bdiG11.AddDeleteZeile(_delEineZeile: 0, _wieOft: 8);
				} else if (bolLwKapitalisierung) {
					bdiG11.AddDeleteZeile(_delEineZeile: 8, _wieOft: 4);
					bdiG11.AddDeleteZeile(_delEineZeile: 0, _wieOft: 7);
				} else if (bolStaUn) {
					bdiG11.AddDeleteZeile(_delEineZeile: 7, _wieOft: 5);
					bdiG11.AddDeleteZeile(_delEineZeile: 0, _wieOft: 6);
				} else if (bolFRPensionsfonds) {
					bdiG11.AddDeleteZeile(_delEineZeile: 6, _wieOft: 6);
					bdiG11.AddDeleteZeile(_delEineZeile: 0, _wieOft: 5);
				} else if (bolFRZulagenRente) {
					bdiG11.AddDeleteZeile(_delEineZeile: 5, _wieOft: 7);
					bdiG11.AddDeleteZeile(_delEineZeile: 0, _wieOft: 4);
				} else if (bolFRVariante || bolFRVariante8 || bolZusatzunfall || bolFRFond || bolFRHvpk || bolPKRent || bolEigeneBedingungFVV || bolDAXClub) {
					bdiG11.AddDeleteZeile(_delEineZeile: 4, _wieOft: 8);
					bdiG11.AddDeleteZeile(_delEineZeile: 0, _wieOft: 3);
				} else if (bolNurFRVariante && !bolBeiProduktEinzelzusatzunfall) {
					bdiG11.AddDeleteZeile(_delEineZeile: 3, _wieOft: 9);
					bdiG11.AddDeleteZeile(_delEineZeile: 0, _wieOft: 2);
				} else {
					// Group tariffs with PS ending 94 keep row 1. The following risk and pension
					// group keeps row 0 and fills VS1, which names the values of the second table.
					if (ibiTarifendungPS == 94 && GruppenTarif(_hvProd)) {
						bdiG11.AddDeleteZeile(_delEineZeile: 2, _wieOft: 10);
						bdiG11.AddDeleteZeile(_delEineZeile: 0, _wieOft: 1);
					} else if (bolUnterjaehrigRisiko || bolRisiko || bolRIET || bolZue || bolFLV || bolFRRR || bolFondPlusCo || (bolNurFRVariante && bolBeiProduktEinzelzusatzunfall) || bolDAX || bolDAXClub || bolNs || bolDAXKonzeptBasisRente) {
						bdiG11.AddDeleteZeile(_delEineZeile: 1, _wieOft: 11);
						
						// VS1 follows the same precedence as Text1: DAX concept Basisrente first,
						// then bolNs, then bolDAX, and so on down the chain. The final branch uses
						// the generic Versicherungssumme wording.
						if (bolDAXKonzeptBasisRente) {
							bdiG1.VariablenListe.Add(new BT_DruckVarWert("VS1", "sind die prämienfreien Verrentungswerte"));
						} else if (bolNs) {
							bdiG1.VariablenListe.Add(new BT_DruckVarWert("VS1", "ist die prämienfreie Versicherungssumme"));
						} else if (bolDAX) {
							bdiG1.VariablenListe.Add(new BT_DruckVarWert("VS1", "sind der garantierte Rückkaufswert bei Kündigung des Vertrags und die prämienfreie Erlebensfallleistung"));
						} else if (bolZue) {
							bdiG1.VariablenListe.Add(new BT_DruckVarWert("VS1", "sind der garantierte Rückkaufswert bei Kündigung des Vertrags und die beitragsfreie Hinterbliebenenrente"));
						} else if (bolFRRR || bolFondPlusCo || (bolNurFRVariante && bolBeiProduktEinzelzusatzunfall)) {
							bdiG1.VariablenListe.Add(new BT_DruckVarWert("VS1", "sind der garantierte Rückkaufswert bei Kündigung des Vertrags und die beitragsfreie Altersrente"));
						} else if (bolRIET) {
							if (bolBeiProduktCo) {
								bdiG1.VariablenListe.Add(new BT_DruckVarWert("VS1", "sind der garantierte Rückkaufswert bei Kündigung des Vertrags und die beitragsfreie Versicherungssumme"));
							} else {
								bdiG1.VariablenListe.Add(new BT_DruckVarWert("VS1", "ist die beitragsfreie Versicherungssumme"));
							}
						} else if (bolFLV) {
							bdiG1.VariablenListe.Add(new BT_DruckVarWert("VS1", "sind der garantierte Rückkaufswert bei Kündigung des Vertrags und die beitragsfreie garantierte Erlebensfallleistung"));
						} else {
							bdiG1.VariablenListe.Add(new BT_DruckVarWert("VS1", "sind der garantierte Rückkaufswert bei Kündigung des Vertrags und die beitragsfreie Versicherungssumme"));
						}
					}
				}
			}
			
			// bdiG11 also gets a column deletion after this line. bdiG11 is nested into the title
			// group only after all its row and column deletions are registered.
			bdiG1.VariablenListe.Add(new BT_DruckVarWert("sind", "sind in der zweiten Tabelle"));
			// Tabelle 2
			bdiG11.AddDeleteSpalte(1, 1);
			
			// The title group is appended only now, after every variable and deletion above. From
			// here on the variable bdiG1 is reused for new blocks, which is why the append has to
			// happen first.
			bdiG1.AddGruppeelemente(bdiG11);
			
			m_variantenListe.Add(bdiG1);
			
			// garantiewerte
			BT_Verlauf spnzeileBetragZeile = _hvProd.Verlauf.FirstOrDefault(p => p.ArtID == BT_EnumLeistungsArtVerlaufEintragErweitert.RueckkaufswertFuerPolice_233);
			BT_Verlauf spnzeileBetragBeit = null;
			// History of premium-free sums of the main product. It serves as the Ende and Anfang
			// column in most tables, as the AltRenBUZ column for bolFRVariante8 and bolBuz, and as
			// the source of the AVmG rows.
			BT_Verlauf spnzeileBetragBeit2 = _hvProd.Verlauf.FirstOrDefault(p => p.ArtID == BT_EnumLeistungsArtVerlaufEintragErweitert.BeitragsfreieSummeFuer_193);
			// grenze counts the entries of the first history found, and a non-zero count is the
			// only thing the row loop below needs. For example, a surrender-value history with 30
			// entries gives 30. When no history is found, grenze stays 0 and no value rows are
			// built.
			int grenze = 0;
			if (spnzeileBetragZeile != null) {
				grenze = spnzeileBetragZeile.Verlaufseintrag.Count();
			} else if (bolNurFRVariante && spnzeileBetragBeit != null) {
				grenze = spnzeileBetragBeit.Verlaufseintrag.Count();
			} else if (spnzeileBetragBeit2 != null) {
				grenze = spnzeileBetragBeit2.Verlaufseintrag.Count();
			}
			// Starts true and is cleared by any of the listed cases, so the order of the tests
			// does not change the result. It decides whether the first rows get the **) marker and
			// whether row 2 of GW_ELeb1c stays.
			bool bolAnzeigeHinterb = true;
			if (bolBeitragsfrei) {
				bolAnzeigeHinterb = false;
			} else if (_elProdHv is BT_ArbeitskraftAbsicherung) {
				bolAnzeigeHinterb = false;
			} else if (_elProdHv.IstPflegeTarif()) {
				bolAnzeigeHinterb = false;
			} else if (_elProdHv.IstKapitalisierungstarif()) {
				bolAnzeigeHinterb = false;
			} else if ((ibiTarifendungPS == 94) && _elProdHv.IstKonventionell()) {
				bolAnzeigeHinterb = false;
			} else if (_elProdHv.IstRisikoversicherung()) {
				bolAnzeigeHinterb = false;
			} else if (_elProdHv.IstNES()) {
				bolAnzeigeHinterb = false;
			} else if ((ibiTarifendungPS == 51) && _elProdHv.IstRententarif()) {
				bolAnzeigeHinterb = false;
			} else if (_elProdHv.IstZulagenRente()) {
				bolAnzeigeHinterb = false;
			} else if (_hvProd.IstPensionsfonds()) {
				bolAnzeigeHinterb = false;
			} else if (bolBeiProduktCo) {
				bolAnzeigeHinterb = false;
			}
			
			// These three flags group the product flags by table layout. Life layouts are tested
			// before pension layouts, so a product that is in both groups, such as a risk product,
			// gets the life table.
			bool bolLebenTabelle = bolUnterjaehrigRisiko || bolRisiko || bolFLV || bolStaUn || bolRDE || bolRIET || bolZue || bolFLVAbrufmodell;
			bool bolRentenTabelle = bolNurFRVariante || bolFRVariante || bolFRRR || bolFondPlusCo || bolFRFond || bolFRHvpk || bolEigeneBedingungFVV || bolNPRAbzinsd || bolStornoaffRestwert || bolFRPensionskasse || bolDAX || bolDAXClub;
			// Pension products for which a premium-free contract loses the premium-free column.
			// Other pension products keep both columns even when they are premium-free.
			bool bolRentenTabelleBeitragsfrei = bolFRRR || bolFondPlusCo || bolFRFond || bolNPRAbzinsd || bolStornoaffRestwert || bolFRPensionskasse || bolDAXClub || bolDAX || (bolNurFRVariante && bolBeiProduktEinzelzusatzunfall);
			
			// Das sind Tabellen 1 (RKW,Beiträge, RentenBeitrag ,Versicherunssumme etc)
			if (bolLebenTabelle) {
				// One head block per table type. The row loop further down uses the same
				// precedence to pick the matching row block, for example GW_ELeb1a with GW_ELeb1b,
				// so head and rows always come from the same layout.
				bdiG1 = new BT_DruckInfoGruppen("GW_ELeb1a") { VariantenNrInReport = 2010, Abstand = BT_BausteinAbstand.Abstand1, AnGruppeAnhaengen = true };
				// The Pflege note is added only for bolStaUn with TarifEndung with argument 4
				// above 2500. Every other case sets an empty string, so the placeholder is never
				// left unset.
				if (bolStaUn) {
					if (TarifEndung(_elProdHv, 4) > 2500) {
						bdiG1.VariablenListe.Add(new BT_DruckVarWert("Pflege", "\n(bei Pflegestufe III)"));
					} else {
						bdiG1.VariablenListe.Add(new BT_DruckVarWert("Pflege", ""));
					}
				} else {
					bdiG1.VariablenListe.Add(new BT_DruckVarWert("Pflege", ""));
				}
				
				// RueckWertTxt switches to auszahlbarer Wert only for bolStaUn with
				// bolBeiProduktEinzelzusatzunfall, matching the wording chosen in the title above.
				if (bolStaUn && bolBeiProduktEinzelzusatzunfall) {
					bdiG1.VariablenListe.Add(new BT_DruckVarWert("RueckWertTxt", "auszahlbarer Wert bei Kündigung"));
				} else {
					bdiG1.VariablenListe.Add(new BT_DruckVarWert("RueckWertTxt", "Rückkaufswert"));
				}
				// bfr and VTxt name the second value column: Hinterbliebenenrente, Kapitalendwert,
				// Erlebensfallleistung or Jahresrente. Any other life product falls back to
				// Versicherungssumme.
				if (bolZue) {
					bdiG1.VariablenListe.Add(new BT_DruckVarWert("bfr", "beitragsfreie jährl."));
					bdiG1.VariablenListe.Add(new BT_DruckVarWert("VTxt", "Hinterbliebenenrente"));
				} else if (bolRDE) {
					bdiG1.VariablenListe.Add(new BT_DruckVarWert("bfr", "beitragsfreier"));
					bdiG1.VariablenListe.Add(new BT_DruckVarWert("VTxt", "Kapitalendwert"));
				} else if (bolFLV) {
					bdiG1.VariablenListe.Add(new BT_DruckVarWert("bfr", "beitragsfreie"));
					bdiG1.VariablenListe.Add(new BT_DruckVarWert("VTxt", "Erlebensfallleistung"));
				} else if (bolStaUn) {
					bdiG1.VariablenListe.Add(new BT_DruckVarWert("bfr", "beitragsfreie"));
					bdiG1.VariablenListe.Add(new BT_DruckVarWert("VTxt", "Jahresrente"));
				} else {
					bdiG1.VariablenListe.Add(new BT_DruckVarWert("bfr", "beitragsfreie"));
					bdiG1.VariablenListe.Add(new BT_DruckVarWert("VTxt", "Versicherungssumme"));
				}
				
				// Premium-free contracts and group tariffs with PS ending 94 have no premium-free
				// column. Column 2 is removed from both table halves and column 1 is widened to
				// 700. The row loop repeats exactly this setup, so heads and rows stay aligned.
				bool bolOhneBeitragsfreieSpalte = bolBeitragsfrei || (ibiTarifendungPS == 94 && GruppenTarif(_hvProd));
				if (bolOhneBeitragsfreieSpalte || bolFLVAbrufmodell) {
					
					// #### Tabelle 1
					var bdiTab1 = new BT_DruckInfoErweitert("Tab1") { ZusatzInfo = BT_BausteinZusatzInfo.unverschieblich };
					bdiTab1.AddDeleteSpalte(2, 1);
					bdiTab1.SpaltenSetzen = true;
					bdiTab1.SpaltenBreiteSetzen(1, 700);
					bdiG1.AddGruppeelemente(bdiTab1);
					
					// #### Tabelle 2
					var bdiTab2 = new BT_DruckInfoErweitert("Tab2") { ZusatzInfo = BT_BausteinZusatzInfo.unverschieblich };
					bdiTab2.AddDeleteSpalte(2, 1);
					bdiTab2.SpaltenSetzen = true;
					bdiTab2.SpaltenBreiteSetzen(1, 700);
					bdiG1.AddGruppeelemente(bdiTab2);
				} else if (bolRIET && bolBeiProduktEinzelzusatzunfall) {
					
					// #### Tabelle 1
					var bdiTab1 = new BT_DruckInfoErweitert("Tab1") { ZusatzInfo = BT_BausteinZusatzInfo.unverschieblich };
					// RIET products with bolBeiProduktEinzelzusatzunfall drop column 1 instead of
					// column 2, so only the premium-free sum remains. The row loop mirrors this as
					// well.
					bdiTab1.AddDeleteSpalte(1, 1);
					bdiTab1.SpaltenSetzen = true;
					bdiTab1.SpaltenBreiteSetzen(1, 700);
					bdiG1.AddGruppeelemente(bdiTab1);
					
					// #### Tabelle 2
					var bdiTab2 = new BT_DruckInfoErweitert("Tab2") { ZusatzInfo = BT_BausteinZusatzInfo.unverschieblich };
					bdiTab2.AddDeleteSpalte(1, 1);
					bdiTab2.SpaltenSetzen = true;
					bdiTab2.SpaltenBreiteSetzen(1, 700);
					bdiG1.AddGruppeelemente(bdiTab2);
				}
				// Life head appended. The pension, DAX, Buz and other heads below are
				// alternatives, so exactly one head block is appended when any of the table flags
				// holds, and none when no flag matches.
				m_variantenListe.Add(bdiG1);
				
			} else if (bolRentenTabelle) {
				// Pension head GW_ERen1a. KueTxt names the premium-free annuity column. The DAX
				// variants say prämienfreie Erlebensfallleistung, and bolNurFRVariante without
				// bolBeiProduktEinzelzusatzunfall adds nach Kündigung with a line break.
				bdiG1 = new BT_DruckInfoGruppen("GW_ERen1a") { VariantenNrInReport = 2020, Abstand = BT_BausteinAbstand.Abstand1, AnGruppeAnhaengen = true };
				if (bolDAX || bolDAXClub) {
					bdiG1.VariablenListe.Add(new BT_DruckVarWert("KueTxt", "prämienfreie Erlebensfallleistung"));
				} else if (bolNurFRVariante && !bolBeiProduktEinzelzusatzunfall) {
					bdiG1.VariablenListe.Add(new BT_DruckVarWert("KueTxt", "beitragsfreie jährl. Altersrente nach Kündigung\n"));
				} else {
					bdiG1.VariablenListe.Add(new BT_DruckVarWert("KueTxt", "beitragsfreie jährl. Altersrente"));
				}
				
				// *) marks the surrender column for bAV-like pension cases. The matching footnote
				// rows are kept through bolZahlweiseZeile further down.
				if (bolFRFond || bolEigeneBedingungFVV || (bolStornoaffRestwert && _hvProd.IstVTarif()) || bolDAXClub) {
					bdiG1.VariablenListe.Add(new BT_DruckVarWert("Stern", "*)"));
				} else {
					bdiG1.VariablenListe.Add(new BT_DruckVarWert("Stern", ""));
				}
				
				// The premium-free column disappears only when the contract is premium-free and
				// also belongs to bolRentenTabelleBeitragsfrei. Other premium-free pension
				// products keep both columns.
				if (bolBeitragsfrei) {
					if (bolRentenTabelleBeitragsfrei) {
						
						// #### Tabelle 1
						var bdiTab1 = new BT_DruckInfoErweitert("Tab1") { ZusatzInfo = BT_BausteinZusatzInfo.unverschieblich };
						bdiTab1.AddDeleteSpalte(2, 1);
						bdiTab1.SpaltenSetzen = true;
						bdiTab1.SpaltenBreiteSetzen(1, 700);
						bdiG1.AddGruppeelemente(bdiTab1);
						
						// #### Tabelle 2
						var bdiTab2 = new BT_DruckInfoErweitert("Tab2") { ZusatzInfo = BT_BausteinZusatzInfo.unverschieblich };
						bdiTab2.AddDeleteSpalte(2, 1);
						bdiTab2.SpaltenSetzen = true;
						bdiTab2.SpaltenBreiteSetzen(1, 700);
						bdiG1.AddGruppeelemente(bdiTab2);
					}
				}
				m_variantenListe.Add(bdiG1);
				
			} else if (bolDAXKonzeptBasisRente) {
				// DAX concept Basisrente shares the GW_EFonda template with the LwKapitalisierung
				// head further down. Here the text is prämienfreier Verrentungswert and column 1
				// is removed in both halves.
				bdiG1 = new BT_DruckInfoGruppen("GW_EFonda") { VariantenNrInReport = 2070, Abstand = BT_BausteinAbstand.Abstand1, AnGruppeAnhaengen = true };
				bdiG1.VariablenListe.Add(new BT_DruckVarWert("text", "prämienfreier Verrentungswert"));
				
				// #### Tabelle 1
				var bdiTab1 = new BT_DruckInfoErweitert("Tab1") { ZusatzInfo = BT_BausteinZusatzInfo.unverschieblich };
				bdiTab1.AddDeleteSpalte(1, 1);
				bdiTab1.SpaltenSetzen = true;
				bdiTab1.SpaltenBreiteSetzen(1, 700);
				bdiG1.AddGruppeelemente(bdiTab1);
				
				// #### Tabelle 2
				var bdiTab2 = new BT_DruckInfoErweitert("Tab2") { ZusatzInfo = BT_BausteinZusatzInfo.unverschieblich };
				bdiTab2.AddDeleteSpalte(1, 1);
				bdiTab2.SpaltenSetzen = true;
				bdiTab2.SpaltenBreiteSetzen(1, 700);
				bdiG1.AddGruppeelemente(bdiTab2);
				m_variantenListe.Add(bdiG1);
				
			} else if (bolFRVariante8 || bolBuz) {
				// bolFRVariante8 and bolBuz differ only in the template and report number. The
				// Ueber element is marked DeleteObj, and both table halves then lose column 2 and
				// have column 1 widened.
				if (bolFRVariante8) {
					bdiG1 = new BT_DruckInfoGruppen("GW_EBuz2a") { VariantenNrInReport = 2170, Abstand = BT_BausteinAbstand.Abstand1, AnGruppeAnhaengen = true };
				} else {
					bdiG1 = new BT_DruckInfoGruppen("GW_EFon2a") { VariantenNrInReport = 2030, Abstand = BT_BausteinAbstand.Abstand1, AnGruppeAnhaengen = true };
				}
				
				// #### Tabelle Ueberschrifts
				var bdiTabUeber = new BT_DruckInfoErweitert("Ueber") { ZusatzInfo = BT_BausteinZusatzInfo.unverschieblichW1, DeleteObj = true };
				bdiG1.AddGruppeelemente(bdiTabUeber);
				if (!(_hvProd.RraRdRrJn(insuredPerson) || (mitversicherterPerson != null && _hvProd.RraRdRrJn(mitversicherterPerson)))) {
					// #### Tabelle 1
					var bdiTab1 = new BT_DruckInfoErweitert("Tab1") { ZusatzInfo = BT_BausteinZusatzInfo.unverschieblich };
					bdiTab1.AddDeleteSpalte(2, 1);
					bdiTab1.SpaltenSetzen = true;
					bdiTab1.SpaltenBreiteSetzen(1, 700);
					bdiG1.AddGruppeelemente(bdiTab1);
					
					// #### Tabelle 2
					var bdiTab2 = new BT_DruckInfoErweitert("Tab2") { ZusatzInfo = BT_BausteinZusatzInfo.unverschieblich };
					bdiTab2.AddDeleteSpalte(2, 1);
					bdiTab2.SpaltenSetzen = true;
					bdiTab2.SpaltenBreiteSetzen(1, 700);
					bdiG1.AddGruppeelemente(bdiTab2);
				} else if (bolFRVariante8 || bolBuz) {
					// #### Tabelle 1
					var bdiTab1 = new BT_DruckInfoErweitert("Tab1") { ZusatzInfo = BT_BausteinZusatzInfo.unverschieblich };
					bdiTab1.AddDeleteSpalte(2, 1);
					bdiTab1.SpaltenSetzen = true;
					bdiTab1.SpaltenBreiteSetzen(1, 700);
					bdiG1.AddGruppeelemente(bdiTab1);
					
					// #### Tabelle 2
					var bdiTab2 = new BT_DruckInfoErweitert("Tab2") { ZusatzInfo = BT_BausteinZusatzInfo.unverschieblich };
					bdiTab2.AddDeleteSpalte(2, 1);
					bdiTab2.SpaltenSetzen = true;
					bdiTab2.SpaltenBreiteSetzen(1, 700);
					bdiG1.AddGruppeelemente(bdiTab2);
				}
				m_variantenListe.Add(bdiG1);
				
			} else if (bolNs) {
				// The NES, Zulagenrente and Pensionsfonds heads carry no column edits, so their
				// templates print as they stand. Their row blocks in the loop likewise add no
				// column setup.
				bdiG1 = new BT_DruckInfoGruppen("GW_ENESa") { VariantenNrInReport = 2090, Abstand = BT_BausteinAbstand.Abstand1, AnGruppeAnhaengen = true };
				m_variantenListe.Add(bdiG1);
				
			} else if (bolFRZulagenRente || bolBuz2) {
				bdiG1 = new BT_DruckInfoGruppen("GW_ERen7a") { VariantenNrInReport = 2050, Abstand = BT_BausteinAbstand.Abstand1, AnGruppeAnhaengen = true };
				m_variantenListe.Add(bdiG1);
				
			} else if (bolZusatzunfall) {
				// Rider main products choose between prämienfreie and beitragsfreie wording with
				// the same tariff test used for the title. With an accident rider for the insured
				// person, the text is extended by Grundunfähigkeit for Sgu products or by stBeruf2
				// for all others.
				bdiG1 = new BT_DruckInfoGruppen("GW_EIbua") { VariantenNrInReport = 2060, Abstand = BT_BausteinAbstand.Abstand1, AnGruppeAnhaengen = true };
				if (IstSuperMELTENEXTarif(_hvProd)) {
					if (_elProdHv.IstSgu() && _hvProd.URJn(insuredPerson)) {
						bdiG1.VariablenListe.Add(new BT_DruckVarWert("Jahresrente", "prämienfreie Jahresrente bei Grundunfähigkeit"));
					} else if (_hvProd.URJn(insuredPerson)) {
						bdiG1.VariablenListe.Add(new BT_DruckVarWert("Jahresrente", "prämienfreie Jahresrente bei " + stBeruf2));
					} else {
						bdiG1.VariablenListe.Add(new BT_DruckVarWert("Jahresrente", "prämienfreie Jahresrente"));
					}
				} else {
					if (_elProdHv.IstSgu() && _hvProd.URJn(insuredPerson)) {
						bdiG1.VariablenListe.Add(new BT_DruckVarWert("Jahresrente", "beitragsfreie Jahresrente bei Grundunfähigkeit"));
					} else if (_hvProd.URJn(insuredPerson)) {
						bdiG1.VariablenListe.Add(new BT_DruckVarWert("Jahresrente", "beitragsfreie Jahresrente bei " + stBeruf2));
					} else {
						bdiG1.VariablenListe.Add(new BT_DruckVarWert("Jahresrente", "beitragsfreie Jahresrente"));
					}
				}
				m_variantenListe.Add(bdiG1);
				
			} else if (bolLwKapitalisierung || bolPKRent) {
				bdiG1 = new BT_DruckInfoGruppen("GW_EFonda") { VariantenNrInReport = 2070, Abstand = BT_BausteinAbstand.Abstand1, AnGruppeAnhaengen = true };
				bdiG1.VariablenListe.Add(new BT_DruckVarWert("text", "beitragsfreier Verrentungswert"));
				// The *) marker on GW_EFonda needs PS ending 50 or 52, or 70 with distributed
				// costs, and in addition either a fund-linked G pension tariff or a security
				// concept. bolPKRent products always get the marker.
				bool bolSternFonds = (ibiTarifendungPS == 50 || ibiTarifendungPS == 52 || (ibiTarifendungPS == 70 && _hvProd.IstTarifVerteilteKosten())) && ((_elProdHv.IstFondsgebunden() && _elProdHv.IstGTarif() && _elProdHv.IstRententarif()) || _elProdHv.HatSicherungskonzept());
				if (bolSternFonds || bolPKRent) {
					bdiG1.VariablenListe.Add(new BT_DruckVarWert("Stern", "*)"));
				} else {
					bdiG1.VariablenListe.Add(new BT_DruckVarWert("Stern", ""));
				}
				m_variantenListe.Add(bdiG1);
				
			} else if (bolFRPensionsfonds) {
				// Pensionsfonds G tariffs get GW_ENPFa with no variables, because their wording
				// sits in the template.
				bdiG1 = new BT_DruckInfoGruppen("GW_ENPFa") { VariantenNrInReport = 2080, Abstand = BT_BausteinAbstand.Abstand1, AnGruppeAnhaengen = true };
				m_variantenListe.Add(bdiG1);
			}
			
			// variable Anzahl von Zeilen
			if (grenze > 0) {
				// Recomputes the half-table row count with the same rounding as above. A one-year
				// table, whose idauerRW was zeroed, keeps its single row.
				iAnzahlZeilenMax = idauerRW == 0 ? iAnzahlZeilenMax : idauerRW / 2;
				if (iAnzahlZeilenMax * 2 < idauerRW) {
					iAnzahlZeilenMax = iAnzahlZeilenMax + 1;
				}
				if (idauerRW == 1) {
					iAnzahlZeilenMax = 1;
				}
				// Builds one block per printed row. Row i shows history entry i on the left and
				// entry i + iAnzahlZeilenMax on the right. Each block gets its own column setup,
				// because the column edits apply per block.
				for (int i = 0; i < iAnzahlZeilenMax; i++) {
					// The chain repeats the head precedence above, including the column edits, so
					// each row block uses the b variant of the head already appended.
					if (bolLebenTabelle) {
						bdiG1 = new BT_DruckInfoGruppen("GW_ELeb1b") { VariantenNrInReport = 2011, Abstand = BT_BausteinAbstand.Abstand2, AnGruppeAnhaengen = true };
						bool bolOhneBeitragsfreieSpalte = bolBeitragsfrei || (ibiTarifendungPS == 94 && GruppenTarif(_hvProd));
						if (bolOhneBeitragsfreieSpalte || bolFLVAbrufmodell) {
							
							// #### Tabelle 1
							var bdiTab1 = new BT_DruckInfoErweitert("Tab1") { ZusatzInfo = BT_BausteinZusatzInfo.unverschieblich };
							bdiTab1.AddDeleteSpalte(2, 1);
							bdiTab1.SpaltenSetzen = true;
							bdiTab1.SpaltenBreiteSetzen(1, 700);
							bdiG1.AddGruppeelemente(bdiTab1);
							
							// #### Tabelle 2
							var bdiTab2 = new BT_DruckInfoErweitert("Tab2") { ZusatzInfo = BT_BausteinZusatzInfo.unverschieblich };
							bdiTab2.AddDeleteSpalte(2, 1);
							bdiTab2.SpaltenSetzen = true;
							bdiTab2.SpaltenBreiteSetzen(1, 700);
							bdiG1.AddGruppeelemente(bdiTab2);
						} else if (bolRIET && bolBeiProduktEinzelzusatzunfall) {
							
							// #### Tabelle 1
							var bdiTab1 = new BT_DruckInfoErweitert("Tab1") { ZusatzInfo = BT_BausteinZusatzInfo.unverschieblich };
							bdiTab1.AddDeleteSpalte(1, 1);
							bdiTab1.SpaltenSetzen = true;
							bdiTab1.SpaltenBreiteSetzen(1, 700);
							bdiG1.AddGruppeelemente(bdiTab1);
							
							// #### Tabelle 2
							var bdiTab2 = new BT_DruckInfoErweitert("Tab2") { ZusatzInfo = BT_BausteinZusatzInfo.unverschieblich };
							bdiTab2.AddDeleteSpalte(1, 1);
							bdiTab2.SpaltenSetzen = true;
							bdiTab2.SpaltenBreiteSetzen(1, 700);
							bdiG1.AddGruppeelemente(bdiTab2);
						}
						
					} else if (bolRentenTabelle) {
						// DAX products use the c row variant GW_ERen1c, all other pension products
						// use GW_ERen1b. Both pair with the same head, GW_ERen1a.
						if (bolDAX || bolDAXClub) {
							bdiG1 = new BT_DruckInfoGruppen("GW_ERen1c") { VariantenNrInReport = 2022, Abstand = BT_BausteinAbstand.Abstand2, AnGruppeAnhaengen = true };
						} else {
							bdiG1 = new BT_DruckInfoGruppen("GW_ERen1b") { VariantenNrInReport = 2021, Abstand = BT_BausteinAbstand.Abstand2, AnGruppeAnhaengen = true };
						}
						if (bolBeitragsfrei && bolRentenTabelleBeitragsfrei) {
							
							// #### Tabelle 1
							var bdiTab1 = new BT_DruckInfoErweitert("Tab1") { ZusatzInfo = BT_BausteinZusatzInfo.unverschieblich };
							bdiTab1.AddDeleteSpalte(2, 1);
							bdiTab1.SpaltenSetzen = true;
							bdiTab1.SpaltenBreiteSetzen(1, 700);
							bdiG1.AddGruppeelemente(bdiTab1);
							
							// #### Tabelle 2
							var bdiTab2 = new BT_DruckInfoErweitert("Tab2") { ZusatzInfo = BT_BausteinZusatzInfo.unverschieblich };
							bdiTab2.AddDeleteSpalte(2, 1);
							bdiTab2.SpaltenSetzen = true;
							bdiTab2.SpaltenBreiteSetzen(1, 700);
							bdiG1.AddGruppeelemente(bdiTab2);
						}
						
					} else if (bolDAXKonzeptBasisRente) {
						bdiG1 = new BT_DruckInfoGruppen("GW_EFondb") { VariantenNrInReport = 2071, Abstand = BT_BausteinAbstand.Abstand2, AnGruppeAnhaengen = true };
						
						// #### Tabelle 1
						var bdiTab1 = new BT_DruckInfoErweitert("Tab1") { ZusatzInfo = BT_BausteinZusatzInfo.unverschieblich };
						bdiTab1.AddDeleteSpalte(1, 1);
						bdiTab1.SpaltenSetzen = true;
						bdiTab1.SpaltenBreiteSetzen(1, 700);
						bdiG1.AddGruppeelemente(bdiTab1);
						
						// #### Tabelle 2
						var bdiTab2 = new BT_DruckInfoErweitert("Tab2") { ZusatzInfo = BT_BausteinZusatzInfo.unverschieblich };
						bdiTab2.AddDeleteSpalte(1, 1);
						bdiTab2.SpaltenSetzen = true;
						bdiTab2.SpaltenBreiteSetzen(1, 700);
						bdiG1.AddGruppeelemente(bdiTab2);
						
					} else if (bolFRVariante8 || bolBuz) {
						if (bolFRVariante8) {
							bdiG1 = new BT_DruckInfoGruppen("GW_EBuz2b") { VariantenNrInReport = 2171, Abstand = BT_BausteinAbstand.Abstand2, AnGruppeAnhaengen = true };
						} else {
							bdiG1 = new BT_DruckInfoGruppen("GW_EFon2b") { VariantenNrInReport = 2031, Abstand = BT_BausteinAbstand.Abstand2, AnGruppeAnhaengen = true };
						}
						
						if (!(_hvProd.RraRdRrJn(insuredPerson) || (mitversicherterPerson != null && _hvProd.RraRdRrJn(mitversicherterPerson)))) {
							// #### Tabelle 1
							var bdiTab1 = new BT_DruckInfoErweitert("Tab1") { ZusatzInfo = BT_BausteinZusatzInfo.unverschieblich };
							bdiTab1.AddDeleteSpalte(2, 1);
							bdiTab1.SpaltenSetzen = true;
							bdiTab1.SpaltenBreiteSetzen(1, 700);
							bdiG1.AddGruppeelemente(bdiTab1);
							
							// #### Tabelle 2
							var bdiTab2 = new BT_DruckInfoErweitert("Tab2") { ZusatzInfo = BT_BausteinZusatzInfo.unverschieblich };
							bdiTab2.AddDeleteSpalte(2, 1);
							bdiTab2.SpaltenSetzen = true;
							bdiTab2.SpaltenBreiteSetzen(1, 700);
							bdiG1.AddGruppeelemente(bdiTab2);
						} else if (bolFRVariante8 || bolBuz) {
							// #### Tabelle 1
							var bdiTab1 = new BT_DruckInfoErweitert("Tab1") { ZusatzInfo = BT_BausteinZusatzInfo.unverschieblich };
							bdiTab1.AddDeleteSpalte(2, 1);
							bdiTab1.SpaltenSetzen = true;
							bdiTab1.SpaltenBreiteSetzen(1, 700);
							bdiG1.AddGruppeelemente(bdiTab1);
							
							// #### Tabelle 2
							var bdiTab2 = new BT_DruckInfoErweitert("Tab2") { ZusatzInfo = BT_BausteinZusatzInfo.unverschieblich };
							bdiTab2.AddDeleteSpalte(2, 1);
							bdiTab2.SpaltenSetzen = true;
							bdiTab2.SpaltenBreiteSetzen(1, 700);
							bdiG1.AddGruppeelemente(bdiTab2);
						}
						
					} else if (bolNs) {
						bdiG1 = new BT_DruckInfoGruppen("GW_ENESb") { VariantenNrInReport = 2091, Abstand = BT_BausteinAbstand.Abstand2, AnGruppeAnhaengen = true };
						
					} else if (bolFRZulagenRente || bolBuz2) {
						bdiG1 = new BT_DruckInfoGruppen("GW_ERen7b") { VariantenNrInReport = 2051, Abstand = BT_BausteinAbstand.Abstand2, AnGruppeAnhaengen = true };
						
					} else if (bolZusatzunfall) {
						bdiG1 = new BT_DruckInfoGruppen("GW_EIbub") { VariantenNrInReport = 2061, Abstand = BT_BausteinAbstand.Abstand2, AnGruppeAnhaengen = true };
						
					} else if (bolLwKapitalisierung || bolPKRent) {
						bdiG1 = new BT_DruckInfoGruppen("GW_EFondb") { VariantenNrInReport = 2071, Abstand = BT_BausteinAbstand.Abstand2, AnGruppeAnhaengen = true };
						
					} else if (bolFRPensionsfonds) {
						bdiG1 = new BT_DruckInfoGruppen("GW_ENPFb") { VariantenNrInReport = 2081, Abstand = BT_BausteinAbstand.Abstand2, AnGruppeAnhaengen = true };
					}
					
					// Maps the row number to a history index. Without a broken insurance year,
					// entry 0 is skipped and row 0 shows entry 1. With a broken insurance year,
					// row 0 shows entry 0.
					int iaktuelleZeile = i;
					if (!(_elProdHv.HatGebrochenesVersJahr())) {
						iaktuelleZeile++;
					}
					BT_VerlaufsEintrag spnzeileBetrag = null;
					// Each history lookup checks the entry count first. A history that is shorter
					// than the table leaves its cell empty instead of failing ElementAt.
					if ((spnzeileBetragZeile != null) && (spnzeileBetragZeile.Verlaufseintrag.Count() > iaktuelleZeile)) {
						spnzeileBetrag = spnzeileBetragZeile.Verlaufseintrag.ElementAt(iaktuelleZeile);
					}
					BT_VerlaufsEintrag spnzeileBetrag2 = null;
					if ((spnzeileBetragBeit != null) && (spnzeileBetragBeit.Verlaufseintrag.Count() > iaktuelleZeile)) {
						spnzeileBetrag2 = spnzeileBetragBeit.Verlaufseintrag.ElementAt(iaktuelleZeile);
					}
					BT_VerlaufsEintrag spnzeileBetrag3 = null;
					if ((spnzeileBetragBeit2 != null) && (spnzeileBetragBeit2.Verlaufseintrag.Count() > iaktuelleZeile)) {
						spnzeileBetrag3 = spnzeileBetragBeit2.Verlaufseintrag.ElementAt(iaktuelleZeile);
					}
					BT_VerlaufsEintrag spnzeileBetrag9 = null;
					if ((afwsBuzJahrWertRente != null) && (afwsBuzJahrWertRente.Verlaufseintrag.Count() > iaktuelleZeile)) {
						spnzeileBetrag9 = afwsBuzJahrWertRente.Verlaufseintrag.ElementAt(iaktuelleZeile);
					}
					BT_VerlaufsEintrag spnzeileBetrag4 = null;
					if ((afwsUeb != null) && (afwsUeb.Verlaufseintrag.Count() > iaktuelleZeile)) {
						spnzeileBetrag4 = afwsUeb.Verlaufseintrag.ElementAt(iaktuelleZeile);
					}
					// Das sind Tabellen 1 (RKW,Beiträge, RentenBeitrag ,Versicherunssumme etc)-Rente1
					
					bdiG1.VariablenListe.Add(new BT_DruckVarWert("Jahr", spnzeileBetrag != null ? spnzeileBetrag.Termin_DateTime.Value.ToString("dd.MM.yyyy") : ""));
					// **) marks the first Math.Min(4, idauerRW − 1) entries. For 25 years, left
					// rows 0 to 3 are marked. For 5 years with 3 rows, left rows 0 to 2 and right
					// row 0 (entry 3) are marked. For 3 years only the first two entries are
					// marked.
					if (bolAnzeigeHinterb) {
						if (i < Math.Min(4, (idauerRW - 1))) {
							bdiG1.VariablenListe.Add(new BT_DruckVarWert("Stern2", "**)"));
						} else {
							bdiG1.VariablenListe.Add(new BT_DruckVarWert("Stern2", ""));
						}
					} else {
						bdiG1.VariablenListe.Add(new BT_DruckVarWert("Stern2", ""));
					}
					// Which histories fill the value columns depends on the table type.
					// bolFRVariante8 and bolBuz show premium-free sums as AltRenBUZ and the BU
					// rider value as Anfang. Rider and NES products show the premium-free sum as
					// Anfang. Zulagenrente shows the surrender value and the transfer value.
					if (bolFRVariante8 || bolBuz) {
						if (spnzeileBetrag3 != null) {
							bdiG1.VariablenListe.Add(new BT_DruckVarWert("AltRenBUZ", BT_AllgemeineFunktionen.KonvertToString(spnzeileBetrag3.Betrag, 2)));
						} else {
							bdiG1.VariablenListe.Add(new BT_DruckVarWert("AltRenBUZ", ""));
						}
						
						if (_hvProd.RraRdRrJn(insuredPerson)) {
							// The BU rider value is printed only while the row number stays below
							// the rider's term minus one. With a 20-year rider, rows 0 to 18 show
							// a value and later rows stay empty.
							if (i < (spnzeileBuzJahrRestWert.DauerInJahren() ?? 0) - 1 && spnzeileBetrag9 != null) {
								bdiG1.VariablenListe.Add(new BT_DruckVarWert("Anfang", BT_AllgemeineFunktionen.KonvertToString(spnzeileBetrag9.Betrag, 2)));
							} else {
								bdiG1.VariablenListe.Add(new BT_DruckVarWert("Anfang", ""));
							}
						}
					} else if (bolZusatzunfall || bolNs) {
						// Rider and NES products have a single value column, Anfang. It comes from
						// the main product's premium-free history, not from a separate rider
						// history.
						if (spnzeileBetrag3 != null) {
							bdiG1.VariablenListe.Add(new BT_DruckVarWert("Anfang", BT_AllgemeineFunktionen.KonvertToString(spnzeileBetrag3.Betrag, 2)));
						} else {
							bdiG1.VariablenListe.Add(new BT_DruckVarWert("Anfang", ""));
						}
					} else if (bolFRZulagenRente || bolBuz2) {
						// Zulagenrente and Buz2 put the surrender value in Anfang and the transfer
						// value from afwsUeb in Ende. Either cell stays empty when its history is
						// too short.
						bdiG1.VariablenListe.Add(new BT_DruckVarWert("Anfang", spnzeileBetrag != null ? BT_AllgemeineFunktionen.KonvertToString(spnzeileBetrag.Betrag, 2) : ""));
						if (spnzeileBetrag4 != null) {
							bdiG1.VariablenListe.Add(new BT_DruckVarWert("Ende", BT_AllgemeineFunktionen.KonvertToString(spnzeileBetrag4.Betrag, 2)));
						} else {
							bdiG1.VariablenListe.Add(new BT_DruckVarWert("Ende", ""));
						}
					} else if (bolRDE) {
						if (_hvProd.IstKapitalisierungsTarif() && _hvProd.IstNbl()) {
							bdiG1.VariablenListe.Add(new BT_DruckVarWert("Anfang", spnzeileBetrag != null ? BT_AllgemeineFunktionen.KonvertToString(spnzeileBetrag.Betrag, 2) : ""));
							if (spnzeileBetrag3 != null) {
								bdiG1.VariablenListe.Add(new BT_DruckVarWert("Ende", BT_AllgemeineFunktionen.KonvertToString(spnzeileBetrag3.Betrag, 2)));
							} else {
								bdiG1.VariablenListe.Add(new BT_DruckVarWert("Ende", ""));
							}
						} else {
							bdiG1.VariablenListe.Add(new BT_DruckVarWert("Anfang", spnzeileBetrag != null ? BT_AllgemeineFunktionen.KonvertToString(spnzeileBetrag.Betrag, 2) : ""));
							if (spnzeileBetrag3 != null) {
								bdiG1.VariablenListe.Add(new BT_DruckVarWert("Ende", BT_AllgemeineFunktionen.KonvertToString(spnzeileBetrag3.Betrag, 2)));
							} else {
								bdiG1.VariablenListe.Add(new BT_DruckVarWert("Ende", ""));
							}
						}
					} else {
						// Default layout: the surrender value goes in Anfang. Ende takes the
						// bolNurFRVariante value when that entry exists, and otherwise the
						// premium-free sum.
						bdiG1.VariablenListe.Add(new BT_DruckVarWert("Anfang", spnzeileBetrag != null ? BT_AllgemeineFunktionen.KonvertToString(spnzeileBetrag.Betrag, 2) : ""));
						if (bolNurFRVariante && (spnzeileBetrag2 != null)) {
							bdiG1.VariablenListe.Add(new BT_DruckVarWert("Ende", BT_AllgemeineFunktionen.KonvertToString(spnzeileBetrag2.Betrag, 2)));
						} else if (spnzeileBetrag3 != null) {
							bdiG1.VariablenListe.Add(new BT_DruckVarWert("Ende", BT_AllgemeineFunktionen.KonvertToString(spnzeileBetrag3.Betrag, 2)));
						} else {
							bdiG1.VariablenListe.Add(new BT_DruckVarWert("Ende", ""));
						}
					}
					
					// Das sind Tabellen 2 (RKW,Beiträge, RentenBeitrag ,Versicherunssumme etc)-Rente2
					if ((spnzeileBetragZeile != null) && (iaktuelleZeile + iAnzahlZeilenMax < spnzeileBetragZeile.Verlaufseintrag.Count()) && (i + iAnzahlZeilenMax < idauerRW)) {
						
						// Right half. With 25 years, 13 rows, whole insurance years and entries 0
						// to 25: row 0 pairs entry 1 with entry 14. Row 11 pairs entry 12 with
						// entry 25. Row 12 fails i + 13 < 25 and gets blanks. So the left half
						// prints 13 entries and the right half 12.
						spnzeileBetrag = spnzeileBetragZeile.Verlaufseintrag.ElementAt(iaktuelleZeile + iAnzahlZeilenMax);
						spnzeileBetrag3 = spnzeileBetragBeit2.Verlaufseintrag.ElementAt(iaktuelleZeile + iAnzahlZeilenMax);
						if ((afwsBuzJahrWertRente != null) && afwsBuzJahrWertRente.Verlaufseintrag.Count() > iaktuelleZeile + iAnzahlZeilenMax) {
							spnzeileBetrag9 = afwsBuzJahrWertRente.Verlaufseintrag.ElementAt(iaktuelleZeile + iAnzahlZeilenMax);
						}
						if ((afwsUeb != null) && afwsUeb.Verlaufseintrag.Count() > iaktuelleZeile + iAnzahlZeilenMax) {
							spnzeileBetrag4 = afwsUeb.Verlaufseintrag.ElementAt(iaktuelleZeile + iAnzahlZeilenMax);
						}
						// The marker test for the right half uses the overall row position i +
						// iAnzahlZeilenMax, so **) can continue into the right column only when
						// the table has fewer than about eight rows.
						if (bolAnzeigeHinterb) {
							if ((i + iAnzahlZeilenMax) < Math.Min(4, (idauerRW - 1))) {
								bdiG1.VariablenListe.Add(new BT_DruckVarWert("Stern22", "**)"));
							} else {
								bdiG1.VariablenListe.Add(new BT_DruckVarWert("Stern22", ""));
							}
						} else {
							bdiG1.VariablenListe.Add(new BT_DruckVarWert("Stern22", ""));
						}
						// The right half's date always comes from the surrender-value entry, which
						// exists because the condition above checked spnzeileBetragZeile and its
						// count.
						bdiG1.VariablenListe.Add(new BT_DruckVarWert("Jahr2", spnzeileBetrag.Termin_DateTime.Value.ToString("dd.MM.yyyy")));
						if (bolFRVariante8 || bolBuz) {
							bdiG1.VariablenListe.Add(new BT_DruckVarWert("AltRenBUZ2", BT_AllgemeineFunktionen.KonvertToString(spnzeileBetrag3.Betrag, 2)));
							if (_hvProd.RraRdRrJn(insuredPerson)) {
								if (i + iAnzahlZeilenMax < (spnzeileBuzJahrRestWert.DauerInJahren() ?? 0) - 1 && spnzeileBetrag9 != null) {
									bdiG1.VariablenListe.Add(new BT_DruckVarWert("Anfang2", BT_AllgemeineFunktionen.KonvertToString(spnzeileBetrag9.Betrag, 2)));
								} else {
									bdiG1.VariablenListe.Add(new BT_DruckVarWert("Anfang2", ""));
								}
							}
						} else if (bolZusatzunfall || bolNs) {
							bdiG1.VariablenListe.Add(new BT_DruckVarWert("Anfang2", BT_AllgemeineFunktionen.KonvertToString(spnzeileBetrag3.Betrag, 2)));
						} else if (bolFRZulagenRente || bolBuz2) {
							bdiG1.VariablenListe.Add(new BT_DruckVarWert("Anfang2", BT_AllgemeineFunktionen.KonvertToString(spnzeileBetrag.Betrag, 2)));
							if (spnzeileBetrag4 != null) {
								bdiG1.VariablenListe.Add(new BT_DruckVarWert("Ende2", BT_AllgemeineFunktionen.KonvertToString(spnzeileBetrag4.Betrag, 2)));
							} else {
								bdiG1.VariablenListe.Add(new BT_DruckVarWert("Ende2", ""));
							}
						} else if (bolRDE) {
							if (_hvProd.IstKapitalisierungsTarif() && _hvProd.IstNbl()) {
								bdiG1.VariablenListe.Add(new BT_DruckVarWert("Anfang2", BT_AllgemeineFunktionen.KonvertToString(spnzeileBetrag.Betrag, 2)));
								bdiG1.VariablenListe.Add(new BT_DruckVarWert("Ende2", BT_AllgemeineFunktionen.KonvertToString(spnzeileBetrag3.Betrag, 2)));
							} else {
								bdiG1.VariablenListe.Add(new BT_DruckVarWert("Anfang2", BT_AllgemeineFunktionen.KonvertToString(spnzeileBetrag.Betrag, 2)));
								bdiG1.VariablenListe.Add(new BT_DruckVarWert("Ende2", BT_AllgemeineFunktionen.KonvertToString(spnzeileBetrag3.Betrag, 2)));
							}
						} else {
							bdiG1.VariablenListe.Add(new BT_DruckVarWert("Anfang2", BT_AllgemeineFunktionen.KonvertToString(spnzeileBetrag.Betrag, 2)));
							if ((spnzeileBetragBeit != null) && spnzeileBetragBeit.Verlaufseintrag.Count() > (iaktuelleZeile + iAnzahlZeilenMax)) {
								spnzeileBetrag2 = spnzeileBetragBeit.Verlaufseintrag.ElementAt(i + iAnzahlZeilenMax + 1);
							} else {
								spnzeileBetrag2 = null;
							}
							if (bolNurFRVariante && (spnzeileBetrag2 != null)) {
								bdiG1.VariablenListe.Add(new BT_DruckVarWert("Ende2", BT_AllgemeineFunktionen.KonvertToString(spnzeileBetrag2.Betrag, 2)));
							} else if (spnzeileBetrag3 != null) {
								bdiG1.VariablenListe.Add(new BT_DruckVarWert("Ende2", BT_AllgemeineFunktionen.KonvertToString(spnzeileBetrag3.Betrag, 2)));
							} else {
								bdiG1.VariablenListe.Add(new BT_DruckVarWert("Ende2", ""));
							}
						}
					} else {
						// Das sind Tabellen 2 (RKW,Beiträge, RentenBeitrag ,Versicherunssumme etc)-Rente3
						bdiG1.VariablenListe.Add(new BT_DruckVarWert("AltRenBUZ2", ""));
						// Without a right-hand entry, every right-half placeholder the templates
						// use is set to empty text. A half-filled last row then prints as blank
						// cells.
						bdiG1.VariablenListe.Add(new BT_DruckVarWert("Jahr2", ""));
						bdiG1.VariablenListe.Add(new BT_DruckVarWert("Anfang2", ""));
						bdiG1.VariablenListe.Add(new BT_DruckVarWert("Ende2", ""));
						bdiG1.VariablenListe.Add(new BT_DruckVarWert("Stern22", ""));
					}
					// Each row block is appended inside the loop, and the next pass assigns a new
					// object to bdiG1.
					m_variantenListe.Add(bdiG1);
				}
			}
			
			// Closing block of the main-table group, marked LetzterBausteinInGruppe. Without the
			// **) markers its explanation in row 2 is removed.
			BT_DruckInfoErweitert bdiG2 = new BT_DruckInfoErweitert("GW_ELeb1c") { VariantenNrInReport = 2012, ZusatzInfo = BT_BausteinZusatzInfo.unverschieblich, Abstand = BT_BausteinAbstand.Abstand2, AnGruppeAnhaengen = true, LetzterBausteinInGruppe = true };
			if (!bolAnzeigeHinterb) {
				bdiG2.AddDeleteZeile(2, 1);
			}
			// bolZahlweiseZeile selects the cases that explain the *) marker, which are the same
			// cases that set Stern to *) above. Rows 0 and 1 hold two wordings of that
			// explanation, and only one of them stays.
			bool bolZahlweiseZeile = bolDAXClub || bolEigeneBedingungFVV || bolFRFond || bolPKRent
				|| (bolStornoaffRestwert && _elProdHv.HatVerteilteKosten())
				|| (bolLwKapitalisierung && _hvProd.IstVTarif())
				|| ((ibiTarifendungPS == 50 || ibiTarifendungPS == 52 || (ibiTarifendungPS == 70 && _elProdHv.HatVerteilteKosten())) && (_elProdHv.IstGTarif() || _elProdHv.HatSicherungskonzept()));
			if (bolZahlweiseZeile) {
				// This test uses GewuenschteZahlungsweise, not the GetZahlweise() result behind
				// bolBeitragsfrei. Single payment keeps row 1, any other payment mode keeps row 0,
				// and cases without the marker lose both rows.
				if (_elProdHv.GewuenschteZahlungsweise == BT_ST_Zahlungsweise.Einmalig_6) {
					bdiG2.AddDeleteZeile(0, 1);
				} else {
					bdiG2.AddDeleteZeile(1, 1);
				}
			} else {
				bdiG2.AddDeleteZeile(0, 2);
			}
			// bolDAXClub uses conversion wording for beitragsfrei; every other product says
			// beitragsfrei gestellt.
			if (bolDAXClub) {
				bdiG2.VariablenListe.Add(new BT_DruckVarWert("beitragsfrei", "in eine prämienfreie Versicherung umgewandelt"));
			} else {
				bdiG2.VariablenListe.Add(new BT_DruckVarWert("beitragsfrei", "beitragsfrei gestellt"));
			}
			m_variantenListe.Add(bdiG2);
			
			// GW_Fuss1 starts from 19 template rows, and iAnzahlZeilenM counts down with every
			// deletion. Example with bolRisiko, no riders, not premium-free and PS not 50, 52 or
			// 70: 19 goes down step by step to 2, and the last chain removes row 1. That leaves 1,
			// so only row 0 prints and the block is appended.
			if (bolUnterjaehrigRisiko || bolNurFRVariante || bolFRVariante || bolFRRR || bolFRZulagenRente || bolFondPlusCo || bolRisiko || bolEigeneBedingungFVV || bolFRFond || bolFRHvpk || bolStaUn || bolFLV || bolLwKapitalisierung || bolBuz2 || bolPKRent || bolRDE || bolRIET || bolZue || bolFLVAbrufmodell || bolNPRAbzinsd || bolStornoaffRestwert || bolBuz || bolFRPensionskasse || bolDAX || bolDAXClub) {
				bdiG2 = new BT_DruckInfoErweitert("GW_Fuss1") { VariantenNrInReport = 2100, Abstand = BT_BausteinAbstand.Standard, ZusatzInfo = BT_BausteinZusatzInfo.unverschieblich };
				int iAnzahlZeilenM = 19;
				if (bolStaUn && bolBeiProduktEinzelzusatzunfall) {
					bdiG2.VariablenListe.Add(new BT_DruckVarWert("WertTxt", "auszahlbare Wert bei Kündigung"));
				} else {
					bdiG2.VariablenListe.Add(new BT_DruckVarWert("WertTxt", "Rückkaufswert"));
				}
				if (IstSuperMELTENEXTarif(_hvProd)) {
					bdiG2.VariablenListe.Add(new BT_DruckVarWert("Par", "den Allgemeinen Bedingungen"));
				} else if (bolRDE) {
					bdiG2.VariablenListe.Add(new BT_DruckVarWert("Par", "§ 5 der Allgemeinen Bedingungen"));
				} else {
					bdiG2.VariablenListe.Add(new BT_DruckVarWert("Par", "§ 3 der Tarifbedingungen"));
				}
				// Row 18 is always removed. The rows that follow, from 17 down to 0, are each kept
				// or removed by one condition per row.
				bdiG2.AddDeleteZeile(18, 1);
				iAnzahlZeilenM = iAnzahlZeilenM - 1;
				
				// Rows 15 to 17 concern riders. Without riders all three go. With riders, the
				// bolBeiProduktCo cases keep one row, chosen by product group, and the remaining
				// case removes all three again.
				if (_hvProd.GetZusatzVersicherungen().Count() == 0) {
					bdiG2.AddDeleteZeile(15, 3);
					iAnzahlZeilenM = iAnzahlZeilenM - 3;
				} else if ((bolFRZulagenRente || bolBuz2) && bolBeiProduktCo) {
					bdiG2.AddDeleteZeile(17, 1);
					bdiG2.AddDeleteZeile(15, 1);
					iAnzahlZeilenM = iAnzahlZeilenM - 2;
				} else if ((bolFRVariante && bolBeiProduktCo) || bolFRFond || bolFRHvpk || bolPKRent || (bolEigeneBedingungFVV && bolBeiProduktCo) || bolStornoaffRestwert || (bolBuz && bolBeiProduktCo) || (bolFRPensionskasse && bolBeiProduktCo)) {
					bdiG2.AddDeleteZeile(16, 2);
					iAnzahlZeilenM = iAnzahlZeilenM - 2;
				} else if (bolBeiProduktCo) {
					bdiG2.AddDeleteZeile(15, 2);
					iAnzahlZeilenM = iAnzahlZeilenM - 2;
				} else {
					bdiG2.AddDeleteZeile(15, 3);
					iAnzahlZeilenM = iAnzahlZeilenM - 3;
				}
				
				// Row 14 stays only for bolDAXClub contracts that are not premium-free. Rows 13
				// and 12 stay only for bolFLVAbrufmodell and bolRDE respectively.
				if (!bolDAXClub || bolBeitragsfrei) {
					bdiG2.AddDeleteZeile(14, 1);
					iAnzahlZeilenM = iAnzahlZeilenM - 1;
				}
				if (!bolFLVAbrufmodell) {
					bdiG2.AddDeleteZeile(13, 1);
					iAnzahlZeilenM = iAnzahlZeilenM - 1;
				}
				if (!bolRDE) {
					bdiG2.AddDeleteZeile(12, 1);
					iAnzahlZeilenM = iAnzahlZeilenM - 1;
				}
				// Rows 10 and 11 belong to RIET and Zue products. With bolBeiProduktCo, the
				// premium-free flag decides which of the two stays, and without it both go. Para
				// is filled only in this branch.
				if (!bolRIET && !bolZue) {
					bdiG2.AddDeleteZeile(10, 2);
					iAnzahlZeilenM = iAnzahlZeilenM - 2;
				} else {
					if (bolBeiProduktCo) {
						bdiG2.AddDeleteZeile(bolBeitragsfrei ? 10 : 11, 1);
						iAnzahlZeilenM = iAnzahlZeilenM - 1;
					} else {
						bdiG2.AddDeleteZeile(10, 2);
						iAnzahlZeilenM = iAnzahlZeilenM - 2;
					}
					bdiG2.VariablenListe.Add(new BT_DruckVarWert("Para", _elProdHv.IstNichtrauchertarif() ? "§ 7 der Allgemeinen Bedingungen" : "§ 3 der Tarifbedingungen"));
				}
				if (!bolPKRent) {
					bdiG2.AddDeleteZeile(9, 1);
					iAnzahlZeilenM = iAnzahlZeilenM - 1;
				}
				
				// bolOhneVerteilteKosten removes row 8. PS ending 50 or 52 with a G tariff or
				// security concept keeps it, and PS ending 70 with distributed costs keeps it only
				// while premiums are still paid. bolPKRent always removes it.
				bool bolOhneVerteilteKosten;
				if ((ibiTarifendungPS == 50 || ibiTarifendungPS == 52) && (_elProdHv.IstGTarif() || _elProdHv.HatSicherungskonzept())) {
					bolOhneVerteilteKosten = false;
				} else if (ibiTarifendungPS == 70 && _hvProd.IstTarifVerteilteKosten()) {
					bolOhneVerteilteKosten = bolBeitragsfrei;
				} else {
					bolOhneVerteilteKosten = true;
				}
				if (bolOhneVerteilteKosten || bolPKRent) {
					bdiG2.AddDeleteZeile(8, 1);
					iAnzahlZeilenM = iAnzahlZeilenM - 1;
				}
				// Rows 7 and 6 stay only for bolLwKapitalisierung or bolFLV products that are
				// neither G tariffs nor have a security concept. For row 6 an NFV product also
				// counts as excluded.
				if (!bolLwKapitalisierung || _elProdHv.IstGTarif() || _elProdHv.HatSicherungskonzept()) {
					bdiG2.AddDeleteZeile(7, 1);
					iAnzahlZeilenM = iAnzahlZeilenM - 1;
				}
				if (!bolFLV || _elProdHv.IstGTarif() || _elProdHv.IstNFV()) {
					bdiG2.AddDeleteZeile(6, 1);
					iAnzahlZeilenM = iAnzahlZeilenM - 1;
				}
				// Row 5 stays only for bolFRFond, bolFRHvpk, bolEigeneBedingungFVV or
				// bolFRPensionskasse while premiums are paid. Its kein variable softens to in der
				// Regel kein for bolFRFond and bolEigeneBedingungFVV.
				if (!bolFRFond && !bolFRHvpk && !bolEigeneBedingungFVV && !bolFRPensionskasse) {
					bdiG2.AddDeleteZeile(5, 1);
					iAnzahlZeilenM = iAnzahlZeilenM - 1;
				} else if (bolBeitragsfrei) {
					bdiG2.AddDeleteZeile(5, 1);
					iAnzahlZeilenM = iAnzahlZeilenM - 1;
				} else if (bolFRFond || bolEigeneBedingungFVV) {
					bdiG2.VariablenListe.Add(new BT_DruckVarWert("kein", "in der Regel kein"));
				} else {
					bdiG2.VariablenListe.Add(new BT_DruckVarWert("kein", "kein"));
				}
				if (!bolFRVariante) {
					bdiG2.AddDeleteZeile(4, 1);
					iAnzahlZeilenM = iAnzahlZeilenM - 1;
				}
				// Rows 2 and 3 are for bolNurFRVariante with bolBeiProduktCo. Premium-free status
				// picks which one stays, and all other products lose both.
				if (!(bolNurFRVariante && bolBeiProduktCo)) {
					bdiG2.AddDeleteZeile(2, 2);
					iAnzahlZeilenM = iAnzahlZeilenM - 2;
				} else {
					bdiG2.AddDeleteZeile(bolBeitragsfrei ? 2 : 3, 1);
					iAnzahlZeilenM = iAnzahlZeilenM - 1;
				}
				// Rows 0 and 1 contain the closing remark. It is removed completely for
				// bolEigeneBedingungFVV, for RIET with bolBeiProduktEinzelzusatzunfall, for
				// premium-free bolDAX, and for every product outside the long exception list. The
				// remaining products keep row 0 when premium-free and row 1 otherwise.
				if (bolEigeneBedingungFVV || (bolRIET && bolBeiProduktEinzelzusatzunfall)) {
					bdiG2.AddDeleteZeile(0, 2);
					iAnzahlZeilenM = iAnzahlZeilenM - 2;
				} else if (bolDAX) {
					if (bolBeitragsfrei) {
						bdiG2.AddDeleteZeile(0, 2);
						iAnzahlZeilenM = iAnzahlZeilenM - 2;
					} else {
						bdiG2.AddDeleteZeile(1, 1);
						iAnzahlZeilenM = iAnzahlZeilenM - 1;
					}
				} else if (!bolUnterjaehrigRisiko && !bolFRRR && !bolFRZulagenRente && !bolFondPlusCo && !bolRisiko && !bolStaUn
					&& (!bolFLV || (!_elProdHv.IstGTarif() && !_elProdHv.IstNFV()))
					&& (!bolLwKapitalisierung || (!_elProdHv.IstGTarif() && !_elProdHv.HatSicherungskonzept()))
					&& !bolBuz2 && !bolRDE && !bolNPRAbzinsd && !(bolNurFRVariante && bolBeiProduktEinzelzusatzunfall)) {
					bdiG2.AddDeleteZeile(0, 2);
					iAnzahlZeilenM = iAnzahlZeilenM - 2;
				} else {
					bdiG2.AddDeleteZeile(bolBeitragsfrei ? 0 : 1, 1);
					iAnzahlZeilenM = iAnzahlZeilenM - 1;
				}
				bdiG2.AddDeleteSpalte(1, 1);
				// The footnote is appended only if at least one of its 19 rows is left. The
				// counter has to be lowered together with every AddDeleteZeile above, or the test
				// loses its meaning.
				if (iAnzahlZeilenM > 0) {
					m_variantenListe.Add(bdiG2);
				}
			}
			
			// Tabelle der Zusatzversicherungen
			if (spnzeileBuzJahrRestWert != null || spnzeileBuzJahrRestWertMv != null || spnzeileUrJahrRestWert != null || spnzeileUrJahrRestWertMv != null || (bolNurFRVariante && bolBeiProduktCo)) {
				if (!bolBeitragsfrei) {
					// Years to print for a rider: its term minus one, plus one when extra months
					// exist. A 20-year rider gives 19, and 20 years and 6 months gives 20.
					Func<BT_Produktbaustein, int> dauerBisEnde = baustein => {
						int idauer = (baustein.DauerInJahren() ?? 0) - 1;
						if (baustein.Dauer != null && (baustein.Dauer.LaufzeitMonate ?? 0) > 0) {
							idauer++;
						}
						return idauer;
					};
					// Full rider term in years, rounded up by any extra months. 20 years gives 20,
					// and 20 years and 6 months gives 21. The rows below use it as the upper bound
					// for showing a rider value. This lambda reads baustein.Dauer directly, unlike
					// dauerBisEnde, which first checks it for null.
					Func<BT_Produktbaustein, int> laufzeitJahre = baustein => (baustein.DauerInJahren() ?? 0) + ((baustein.Dauer.LaufzeitMonate ?? 0) > 0 ? 1 : 0);
					
					// idauerRW is recalculated for this table and replaces the main table's value.
					// With BU riders for both persons, the one with the longer term decides, and a
					// tie goes to the co-insured person. The branches that follow apply in order:
					// PS ending 23, then the accident rider, then a single BU rider.
					idauerRW = 0;
					if (spnzeileBuzJahrRestWert != null && spnzeileBuzJahrRestWertMv != null) {
						if ((spnzeileBuzJahrRestWert.DauerInJahren() ?? 0) > (spnzeileBuzJahrRestWertMv.DauerInJahren() ?? 0)) {
							idauerRW = dauerBisEnde(spnzeileBuzJahrRestWert);
						} else {
							idauerRW = dauerBisEnde(spnzeileBuzJahrRestWertMv);
						}
					} else if (ibiTarifendungPS == 23) {
						// PS ending 23 uses the premium payment duration instead of a rider term:
						// years minus one, plus one when extra months exist.
						idauerRW = (_elProdHv.GetBeitragszahlungsdauerInJahren() ?? 0) - 1;
						if ((_elProdHv.GetBeitragszahlungsdauerLaufzeitMonate() ?? 0) > 0) {
							idauerRW++;
						}
					} else if (_hvProd.URJn(insuredPerson)) {
						idauerRW = dauerBisEnde(spnzeileUrJahrRestWert);
					} else if (spnzeileBuzJahrRestWertMv != null) {
						idauerRW = dauerBisEnde(spnzeileBuzJahrRestWertMv);
					} else if (spnzeileBuzJahrRestWert != null) {
						idauerRW = dauerBisEnde(spnzeileBuzJahrRestWert);
					}
					// bolNurFRVariante overrides every value above. Example with a 30-year term:
					// 29, minus a 5-year Abrufphase when TarifEndung with argument 4 is above
					// 2300, giving 24, and plus one with extra months, giving 25.
					if (bolNurFRVariante) {
						idauerRW = (_elProdHv.DauerInJahren() ?? 0) - 1;
						if (TarifEndung(_elProdHv, 4) > 2300) {
							idauerRW = idauerRW - (_elProdHv.GetAbrufphaseJahre() ?? 0);
						}
						if (_elProdHv.Dauer != null && (_elProdHv.Dauer.LaufzeitMonate ?? 0) > 0) {
							idauerRW++;
						}
					}
					// Rows per half, rounded up as in the main table: 24 years gives 12 rows and
					// 25 years gives 13. Unlike the main table there is no special case for one
					// year, so idauerRW 1 gives a single row.
					iAnzahlZeilenMax = idauerRW / 2;
					if (iAnzahlZeilenMax * 2 < idauerRW) {
						iAnzahlZeilenMax = iAnzahlZeilenMax + 1;
					}
					
					// bolBuzTabelle3 is the two-person layout, with separate BU columns for the
					// insured and the co-insured person. bolBuzTabelle1 lists the product flags
					// that use the standard GW_EBuz1 layout.
					bool bolBuzTabelle3 = (bolUnterjaehrigRisiko && ibiTarifendungFV == 5) || (bolRIET && (ibiTarifendungPS == 11 || ibiTarifendungPS == 12 || ibiTarifendungPS == 41 || ibiTarifendungPS == 42));
					bool bolBuzTabelle1 = bolFRVariante || bolFRRR || bolFondPlusCo || bolRisiko || bolEigeneBedingungFVV || bolFRFond || bolFRHvpk || bolFLV || bolPKRent || bolLwKapitalisierung || bolZue || bolFLVAbrufmodell || bolFRVariante8 || bolBuz;
					
					// The head choice is checked in order: an accident rider on the insured person
					// wins first, then risk products with Tabelle3 or Tabelle1, then DAX, then the
					// Tabelle1 list, and finally bolNurFRVariante. The row loop below repeats this
					// order so that head and rows match.
					if (_hvProd.URJn(insuredPerson)) {
						bdiG1 = new BT_DruckInfoGruppen("GW_EBuz4a") { VariantenNrInReport = 2150, Abstand = BT_BausteinAbstand.Abstand1, AnGruppeAnhaengen = true, ErsterBausteinInGruppe = true };
					} else if (bolUnterjaehrigRisiko || bolRIET) {
						if (bolBuzTabelle3) {
							bdiG1 = new BT_DruckInfoGruppen("GW_EBuz3a") { VariantenNrInReport = 2160, Abstand = BT_BausteinAbstand.Abstand1, AnGruppeAnhaengen = true, ErsterBausteinInGruppe = true };
						} else {
							bdiG1 = new BT_DruckInfoGruppen("GW_EBuz1a") { VariantenNrInReport = 2180, Abstand = BT_BausteinAbstand.Abstand1, AnGruppeAnhaengen = true, ErsterBausteinInGruppe = true };
						}
						bdiG1.VariablenListe.Add(new BT_DruckVarWert("Beitragsfreistellung", "Beitragsfreistellung des Vertrags"));
					} else if (bolDAX || bolDAXClub || bolDAXKonzeptBasisRente) {
						bdiG1 = new BT_DruckInfoGruppen("GW_EBuz1a") { VariantenNrInReport = 2180, Abstand = BT_BausteinAbstand.Abstand1, AnGruppeAnhaengen = true, ErsterBausteinInGruppe = true };
						bdiG1.VariablenListe.Add(new BT_DruckVarWert("Beitragsfreistellung", "Umwandlung des Vertrags in eine prämienfreie Versicherung"));
					} else if (bolBuzTabelle1) {
						bdiG1 = new BT_DruckInfoGruppen("GW_EBuz1a") { VariantenNrInReport = 2180, Abstand = BT_BausteinAbstand.Abstand1, AnGruppeAnhaengen = true, ErsterBausteinInGruppe = true };
						bdiG1.VariablenListe.Add(new BT_DruckVarWert("Beitragsfreistellung", "Beitragsfreistellung des Vertrags"));
					} else if (bolNurFRVariante && bolBeiProduktEinzelzusatzunfall) {
						bdiG1 = new BT_DruckInfoGruppen("GW_EBuz1a") { VariantenNrInReport = 2180, Abstand = BT_BausteinAbstand.Abstand1, AnGruppeAnhaengen = true, ErsterBausteinInGruppe = true };
						bdiG1.VariablenListe.Add(new BT_DruckVarWert("Beitragsfreistellung", "Beitragsfreistellung des Vertrags"));
					} else if (bolNurFRVariante) {
						bdiG1 = new BT_DruckInfoGruppen("GW_EBuz2a") { VariantenNrInReport = 2170, Abstand = BT_BausteinAbstand.Abstand1, AnGruppeAnhaengen = true, ErsterBausteinInGruppe = true };
					}
					
					// BUDU and BUDU1 name the rider in this table. A pupil or student BU overrides
					// every other wording, and the combined BU and accident wording comes next.
					if (_hvProd.HatSchuelerBU(PersonenListe) || _hvProd.HatStudentBU(PersonenListe)) {
						bdiG1.VariablenListe.Add(new BT_DruckVarWert("BUDU", "Schul- bzw. Erwerbsunfähigkeits"));
					} else if (_hvProd.URJn(insuredPerson) && _hvProd.RraRdRrJn(insuredPerson)) {
						bdiG1.VariablenListe.Add(new BT_DruckVarWert("BUDU", stBeruf + "- und Unfall-Berufsunfähigkeits"));
					} else if (_hvProd.URJn(insuredPerson)) {
						bdiG1.VariablenListe.Add(new BT_DruckVarWert("BUDU", "Unfall-Berufsunfähigkeits"));
					} else {
						bdiG1.VariablenListe.Add(new BT_DruckVarWert("BUDU", stBeruf));
					}
					if (_hvProd.HatSchuelerBU(PersonenListe) || _hvProd.HatStudentBU(PersonenListe)) {
						bdiG1.VariablenListe.Add(new BT_DruckVarWert("BUDU1", "Schul- bzw. Erwerbsunfähigkeit"));
					} else {
						bdiG1.VariablenListe.Add(new BT_DruckVarWert("BUDU1", stBeruf2));
					}
					// HatSuperZVTarif switches both forms of the premium-free adjective to
					// prämienfrei.
					if (HatSuperZVTarif(_hvProd)) {
						bdiG1.VariablenListe.Add(new BT_DruckVarWert("beitragsfreie", "prämienfreie"));
						bdiG1.VariablenListe.Add(new BT_DruckVarWert("beitragsfreien", "prämienfreien"));
					} else {
						bdiG1.VariablenListe.Add(new BT_DruckVarWert("beitragsfreie", "beitragsfreie"));
						bdiG1.VariablenListe.Add(new BT_DruckVarWert("beitragsfreien", "beitragsfreien"));
					}
					// The Ueber heading element is added only for bolNurFRVariante without any BU
					// or accident rider on the insured person, or for rider main products with an
					// accident rider. In either case it is marked DeleteObj.
					if ((bolNurFRVariante && !_hvProd.RraRdRrJn(insuredPerson) && !_hvProd.URJn(insuredPerson)) || (bolZusatzunfall && _hvProd.URJn(insuredPerson))) {
						var bdiTabUeber = new BT_DruckInfoErweitert("Ueber") { ZusatzInfo = BT_BausteinZusatzInfo.unverschieblich, DeleteObj = true };
						bdiG1.AddGruppeelemente(bdiTabUeber);
					}
					
					var bdiBuzTab1 = new BT_DruckInfoErweitert("Tab1") { ZusatzInfo = BT_BausteinZusatzInfo.unverschieblich };
					var bdiBuzTab2 = new BT_DruckInfoErweitert("Tab2") { ZusatzInfo = BT_BausteinZusatzInfo.unverschieblich };
					// Column setup for both halves. With Tabelle3, a BU rider on both persons
					// keeps both columns, a BU rider on the insured person alone drops column 2,
					// and otherwise column 1 goes. An accident rider without BU drops column 1,
					// and bolNurFRVariante with bolBeiProduktCo and no BU drops column 2.
					if (bolBuzTabelle3) {
						if (_hvProd.RraRdRrJn(insuredPerson) && mitversicherterPerson != null && _hvProd.RraRdRrJn(mitversicherterPerson)) {
							// beide Spalten bleiben
						} else if (_hvProd.RraRdRrJn(insuredPerson)) {
							bdiBuzTab1.AddDeleteSpalte(2, 1);
							bdiBuzTab1.SpaltenSetzen = true;
							bdiBuzTab1.SpaltenBreiteSetzen(1, 700);
							bdiBuzTab2.AddDeleteSpalte(2, 1);
							bdiBuzTab2.SpaltenSetzen = true;
							bdiBuzTab2.SpaltenBreiteSetzen(1, 700);
						} else {
							bdiBuzTab1.AddDeleteSpalte(1, 1);
							bdiBuzTab1.SpaltenSetzen = true;
							bdiBuzTab1.SpaltenBreiteSetzen(1, 700);
							bdiBuzTab2.AddDeleteSpalte(1, 1);
							bdiBuzTab2.SpaltenSetzen = true;
							bdiBuzTab2.SpaltenBreiteSetzen(1, 700);
						}
					} else if (_hvProd.URJn(insuredPerson)) {
						if (!_hvProd.RraRdRrJn(insuredPerson)) {
							bdiBuzTab1.SpaltenSetzen = true;
							bdiBuzTab1.SpaltenBreiteSetzen(1, 700);
							bdiBuzTab1.AddDeleteSpalte(1, 1);
							bdiBuzTab2.SpaltenSetzen = true;
							bdiBuzTab2.SpaltenBreiteSetzen(1, 700);
							bdiBuzTab2.AddDeleteSpalte(1, 1);
						}
					} else if (bolNurFRVariante && bolBeiProduktCo && !_hvProd.RraRdRrJn(insuredPerson)) {
						bdiBuzTab1.AddDeleteSpalte(2, 1);
						bdiBuzTab1.SpaltenSetzen = true;
						bdiBuzTab1.SpaltenBreiteSetzen(1, 700);
						bdiBuzTab2.AddDeleteSpalte(2, 1);
						bdiBuzTab2.SpaltenSetzen = true;
						bdiBuzTab2.SpaltenBreiteSetzen(1, 700);
					}
					// Both halves are nested before the head is appended, because this head has to
					// carry its column setup the same way the row blocks do.
					bdiG1.AddGruppeelemente(bdiBuzTab1);
					bdiG1.AddGruppeelemente(bdiBuzTab2);
					m_variantenListe.Add(bdiG1);
					
					// Rows are built only when at least one of the relevant histories has entries.
					// The closing block GW_EBuzE is appended in any case, so the table can consist
					// of head and end only.
					if ((afwsBuzJahrWertRente != null && afwsBuzJahrWertRente.Verlaufseintrag.Count() > 0) || (afwsBuzJahrWertRenteMv != null && afwsBuzJahrWertRenteMv.Verlaufseintrag.Count() > 0) || (spnzeileBetragBeit2 != null && spnzeileBetragBeit2.Verlaufseintrag.Count() > 0) || (afwsUrJahrWert != null && afwsUrJahrWert.Verlaufseintrag.Count() > 0)) {
						for (int i = 0; i < iAnzahlZeilenMax; i++) {
							if (_hvProd.URJn(insuredPerson)) {
								bdiG1 = new BT_DruckInfoGruppen("GW_EBuz4b") { VariantenNrInReport = 2151, Abstand = BT_BausteinAbstand.Abstand2, AnGruppeAnhaengen = true };
							} else if (bolUnterjaehrigRisiko || bolRIET) {
								if (bolBuzTabelle3) {
									bdiG1 = new BT_DruckInfoGruppen("GW_EBuz3b") { VariantenNrInReport = 2161, Abstand = BT_BausteinAbstand.Abstand2, AnGruppeAnhaengen = true };
								} else {
									bdiG1 = new BT_DruckInfoGruppen("GW_EBuz1b") { VariantenNrInReport = 2181, Abstand = BT_BausteinAbstand.Abstand2, AnGruppeAnhaengen = true };
								}
							} else if (bolDAX || bolDAXClub || bolDAXKonzeptBasisRente) {
								bdiG1 = new BT_DruckInfoGruppen("GW_EBuz1b") { VariantenNrInReport = 2181, Abstand = BT_BausteinAbstand.Abstand2, AnGruppeAnhaengen = true };
							} else if (bolBuzTabelle1) {
								bdiG1 = new BT_DruckInfoGruppen("GW_EBuz1b") { VariantenNrInReport = 2181, Abstand = BT_BausteinAbstand.Abstand2, AnGruppeAnhaengen = true };
							} else if (bolNurFRVariante && bolBeiProduktEinzelzusatzunfall) {
								bdiG1 = new BT_DruckInfoGruppen("GW_EBuz1b") { VariantenNrInReport = 2181, Abstand = BT_BausteinAbstand.Abstand2, AnGruppeAnhaengen = true };
							} else if (bolNurFRVariante) {
								bdiG1 = new BT_DruckInfoGruppen("GW_EBuz2b") { VariantenNrInReport = 2171, Abstand = BT_BausteinAbstand.Abstand2, AnGruppeAnhaengen = true };
							}
							
							// New halves are created for every row, and the column setup from the
							// head is repeated on them. Reusing the head's objects would nest the
							// same elements into several blocks.
							bdiBuzTab1 = new BT_DruckInfoErweitert("Tab1") { ZusatzInfo = BT_BausteinZusatzInfo.unverschieblich };
							bdiBuzTab2 = new BT_DruckInfoErweitert("Tab2") { ZusatzInfo = BT_BausteinZusatzInfo.unverschieblich };
							if (bolBuzTabelle3) {
								if (_hvProd.RraRdRrJn(insuredPerson) && mitversicherterPerson != null && _hvProd.RraRdRrJn(mitversicherterPerson)) {
									// beide Spalten bleiben
								} else if (_hvProd.RraRdRrJn(insuredPerson)) {
									bdiBuzTab1.AddDeleteSpalte(2, 1);
									bdiBuzTab1.SpaltenSetzen = true;
									bdiBuzTab1.SpaltenBreiteSetzen(1, 700);
									bdiBuzTab2.AddDeleteSpalte(2, 1);
									bdiBuzTab2.SpaltenSetzen = true;
									bdiBuzTab2.SpaltenBreiteSetzen(1, 700);
								} else {
									bdiBuzTab1.AddDeleteSpalte(1, 1);
									bdiBuzTab1.SpaltenSetzen = true;
									bdiBuzTab1.SpaltenBreiteSetzen(1, 700);
									bdiBuzTab2.AddDeleteSpalte(1, 1);
									bdiBuzTab2.SpaltenSetzen = true;
									bdiBuzTab2.SpaltenBreiteSetzen(1, 700);
								}
							} else if (_hvProd.URJn(insuredPerson)) {
								if (!_hvProd.RraRdRrJn(insuredPerson)) {
									bdiBuzTab1.SpaltenSetzen = true;
									bdiBuzTab1.SpaltenBreiteSetzen(1, 700);
									bdiBuzTab1.AddDeleteSpalte(1, 1);
									bdiBuzTab2.SpaltenSetzen = true;
									bdiBuzTab2.SpaltenBreiteSetzen(1, 700);
									bdiBuzTab2.AddDeleteSpalte(1, 1);
								}
							} else if (bolNurFRVariante && bolBeiProduktCo && !_hvProd.RraRdRrJn(insuredPerson)) {
								bdiBuzTab1.AddDeleteSpalte(2, 1);
								bdiBuzTab1.SpaltenSetzen = true;
								bdiBuzTab1.SpaltenBreiteSetzen(1, 700);
								bdiBuzTab2.AddDeleteSpalte(2, 1);
								bdiBuzTab2.SpaltenSetzen = true;
								bdiBuzTab2.SpaltenBreiteSetzen(1, 700);
							}
							bdiG1.AddGruppeelemente(bdiBuzTab1);
							bdiG1.AddGruppeelemente(bdiBuzTab2);
							
							// Same row-to-entry mapping as the main table: without a broken
							// insurance year, row 0 reads entry 1.
							int iaktuelleZeile = i;
							if (!(_elProdHv.HatGebrochenesVersJahr())) {
								iaktuelleZeile++;
							}
							BT_VerlaufsEintrag spnzeileAltRen = null;
							if (spnzeileBetragBeit2 != null && spnzeileBetragBeit2.Verlaufseintrag.Count() > iaktuelleZeile) {
								spnzeileAltRen = spnzeileBetragBeit2.Verlaufseintrag.ElementAt(iaktuelleZeile);
							}
							// iLaufzeitBuz is recalculated before each lookup, for the insured
							// person's BU rider, the co-insured person's BU rider and the accident
							// rider in turn. A value is shown only while the entry index is below
							// that rider's full term: with a 20-year rider, entries up to index
							// 19.
							int iLaufzeitBuz = 0;
							BT_VerlaufsEintrag spnzeileBuz = null;
							if (afwsBuzJahrWertRente != null && afwsBuzJahrWertRente.Verlaufseintrag.Count() > iaktuelleZeile) {
								iLaufzeitBuz = laufzeitJahre(_hvProd.GetBuzRente(insuredPerson));
								if (iaktuelleZeile < iLaufzeitBuz) {
									spnzeileBuz = afwsBuzJahrWertRente.Verlaufseintrag.ElementAt(iaktuelleZeile);
								}
							}
							BT_VerlaufsEintrag spnzeileBuzMv = null;
							if (afwsBuzJahrWertRenteMv != null && afwsBuzJahrWertRenteMv.Verlaufseintrag.Count() > iaktuelleZeile) {
								iLaufzeitBuz = laufzeitJahre(_hvProd.GetBuzRente(mitversicherterPerson));
								if (iaktuelleZeile < iLaufzeitBuz) {
									spnzeileBuzMv = afwsBuzJahrWertRenteMv.Verlaufseintrag.ElementAt(iaktuelleZeile);
								}
							}
							BT_VerlaufsEintrag spnzeileUr = null;
							if (afwsUrJahrWert != null && afwsUrJahrWert.Verlaufseintrag.Count() > iaktuelleZeile) {
								iLaufzeitBuz = laufzeitJahre(_hvProd.GetUnfallrenteUR(insuredPerson));
								if (iaktuelleZeile < iLaufzeitBuz) {
									spnzeileUr = afwsUrJahrWert.Verlaufseintrag.ElementAt(iaktuelleZeile);
								}
							}
							// The **) markers are not used in this table, so both marker
							// placeholders are set empty.
							bdiG1.VariablenListe.Add(new BT_DruckVarWert("Stern2", ""));
							bdiG1.VariablenListe.Add(new BT_DruckVarWert("Stern22", ""));
							
							// Tabelle3 prints the insured person's value as Anfang1 and the
							// co-insured person's as Anfang2. Each entry that is present adds its
							// own Jahr value, and no Jahr is added when both are missing.
							if (bolBuzTabelle3) {
								if (spnzeileBuz != null) {
									bdiG1.VariablenListe.Add(new BT_DruckVarWert("Anfang1", BT_AllgemeineFunktionen.KonvertToString(spnzeileBuz.Betrag, 2)));
									bdiG1.VariablenListe.Add(new BT_DruckVarWert("Jahr", spnzeileBuz.Termin_DateTime.Value.ToString("dd.MM.yyyy")));
								} else {
									bdiG1.VariablenListe.Add(new BT_DruckVarWert("Anfang1", ""));
								}
								if (spnzeileBuzMv != null) {
									bdiG1.VariablenListe.Add(new BT_DruckVarWert("Anfang2", BT_AllgemeineFunktionen.KonvertToString(spnzeileBuzMv.Betrag, 2)));
									bdiG1.VariablenListe.Add(new BT_DruckVarWert("Jahr", spnzeileBuzMv.Termin_DateTime.Value.ToString("dd.MM.yyyy")));
								} else {
									bdiG1.VariablenListe.Add(new BT_DruckVarWert("Anfang2", ""));
								}
							} else {
								// Standard layout: the BU value goes to both AnfangA and Anfang1,
								// the main product's premium-free sum goes to AltRenBUZ, and the
								// accident value goes to Anfang2. Each present entry also supplies
								// Jahr.
								if (spnzeileBuz != null) {
									bdiG1.VariablenListe.Add(new BT_DruckVarWert("AnfangA", BT_AllgemeineFunktionen.KonvertToString(spnzeileBuz.Betrag, 2)));
									bdiG1.VariablenListe.Add(new BT_DruckVarWert("Anfang1", BT_AllgemeineFunktionen.KonvertToString(spnzeileBuz.Betrag, 2)));
									bdiG1.VariablenListe.Add(new BT_DruckVarWert("Jahr", spnzeileBuz.Termin_DateTime.Value.ToString("dd.MM.yyyy")));
								} else {
									bdiG1.VariablenListe.Add(new BT_DruckVarWert("AnfangA", ""));
									bdiG1.VariablenListe.Add(new BT_DruckVarWert("Anfang1", ""));
								}
								if (spnzeileAltRen != null) {
									bdiG1.VariablenListe.Add(new BT_DruckVarWert("AltRenBUZ", BT_AllgemeineFunktionen.KonvertToString(spnzeileAltRen.Betrag, 2)));
									bdiG1.VariablenListe.Add(new BT_DruckVarWert("Jahr", spnzeileAltRen.Termin_DateTime.Value.ToString("dd.MM.yyyy")));
								} else {
									bdiG1.VariablenListe.Add(new BT_DruckVarWert("AltRenBUZ", ""));
								}
								// The accident value is bounded by the row number i against its
								// term minus one, not by the entry index. With a 10-year accident
								// rider, rows 0 to 8 show a value.
								if (spnzeileUrJahrRestWert != null && i < (spnzeileUrJahrRestWert.DauerInJahren() ?? 0) - 1 && spnzeileUr != null) {
									bdiG1.VariablenListe.Add(new BT_DruckVarWert("Anfang2", BT_AllgemeineFunktionen.KonvertToString(spnzeileUr.Betrag, 2)));
									bdiG1.VariablenListe.Add(new BT_DruckVarWert("Jahr", spnzeileUr.Termin_DateTime.Value.ToString("dd.MM.yyyy")));
								} else {
									bdiG1.VariablenListe.Add(new BT_DruckVarWert("Anfang2", ""));
								}
							}
							
							// The right-hand half uses the same bounds as the main table. Without
							// spnzeileBetragZeile it stays empty.
							if (spnzeileBetragZeile != null && iaktuelleZeile + iAnzahlZeilenMax < spnzeileBetragZeile.Verlaufseintrag.Count() && i + iAnzahlZeilenMax < idauerRW) {
								// Every right-half entry is reset to null before the lookup, so a
								// left-half value is never printed again on the right when the
								// right-hand entry is missing.
								spnzeileAltRen = null;
								if (spnzeileBetragBeit2 != null && spnzeileBetragBeit2.Verlaufseintrag.Count() > iaktuelleZeile + iAnzahlZeilenMax) {
									spnzeileAltRen = spnzeileBetragBeit2.Verlaufseintrag.ElementAt(iaktuelleZeile + iAnzahlZeilenMax);
								}
								spnzeileBuz = null;
								if (afwsBuzJahrWertRente != null && afwsBuzJahrWertRente.Verlaufseintrag.Count() > iaktuelleZeile + iAnzahlZeilenMax) {
									iLaufzeitBuz = laufzeitJahre(_hvProd.GetBuzRente(insuredPerson));
									// On the right half, a rider value is shown only while i +
									// iAnzahlZeilenMax stays below the rider's full term.
									if (i + iAnzahlZeilenMax < iLaufzeitBuz) {
										spnzeileBuz = afwsBuzJahrWertRente.Verlaufseintrag.ElementAt(iaktuelleZeile + iAnzahlZeilenMax);
									}
								}
								spnzeileBuzMv = null;
								if (afwsBuzJahrWertRenteMv != null && afwsBuzJahrWertRenteMv.Verlaufseintrag.Count() > iaktuelleZeile + iAnzahlZeilenMax) {
									iLaufzeitBuz = laufzeitJahre(_hvProd.GetBuzRente(mitversicherterPerson));
									if (i + iAnzahlZeilenMax < iLaufzeitBuz) {
										spnzeileBuzMv = afwsBuzJahrWertRenteMv.Verlaufseintrag.ElementAt(iaktuelleZeile + iAnzahlZeilenMax);
									}
								}
								spnzeileUr = null;
								if (afwsUrJahrWert != null && afwsUrJahrWert.Verlaufseintrag.Count() > iaktuelleZeile + iAnzahlZeilenMax) {
									iLaufzeitBuz = laufzeitJahre(_hvProd.GetUnfallrenteUR(insuredPerson));
									if (i + iAnzahlZeilenMax < iLaufzeitBuz) {
										spnzeileUr = afwsUrJahrWert.Verlaufseintrag.ElementAt(iaktuelleZeile + iAnzahlZeilenMax);
									}
								}
								// Same split as the left half, written to the second-column names.
								// An empty Jahr2 is added only when neither person has a value.
								if (bolBuzTabelle3) {
									if (spnzeileBuz != null) {
										bdiG1.VariablenListe.Add(new BT_DruckVarWert("Anfang21", BT_AllgemeineFunktionen.KonvertToString(spnzeileBuz.Betrag, 2)));
										bdiG1.VariablenListe.Add(new BT_DruckVarWert("Jahr2", spnzeileBuz.Termin_DateTime.Value.ToString("dd.MM.yyyy")));
									} else {
										bdiG1.VariablenListe.Add(new BT_DruckVarWert("Anfang21", ""));
									}
									if (spnzeileBuzMv != null) {
										bdiG1.VariablenListe.Add(new BT_DruckVarWert("Anfang22", BT_AllgemeineFunktionen.KonvertToString(spnzeileBuzMv.Betrag, 2)));
										bdiG1.VariablenListe.Add(new BT_DruckVarWert("Jahr2", spnzeileBuzMv.Termin_DateTime.Value.ToString("dd.MM.yyyy")));
									} else {
										bdiG1.VariablenListe.Add(new BT_DruckVarWert("Anfang22", ""));
									}
									if (spnzeileBuz == null && spnzeileBuzMv == null) {
										bdiG1.VariablenListe.Add(new BT_DruckVarWert("Jahr2", ""));
									}
								} else {
									// bolOhneJahr2 tracks whether any entry supplied a date. If
									// none did, Jahr2 is set empty once, so the date placeholder
									// is always filled.
									bool bolOhneJahr2 = true;
									if (spnzeileBuz != null) {
										bdiG1.VariablenListe.Add(new BT_DruckVarWert("AnfangB", BT_AllgemeineFunktionen.KonvertToString(spnzeileBuz.Betrag, 2)));
										bdiG1.VariablenListe.Add(new BT_DruckVarWert("Anfang21", BT_AllgemeineFunktionen.KonvertToString(spnzeileBuz.Betrag, 2)));
										bdiG1.VariablenListe.Add(new BT_DruckVarWert("Jahr2", spnzeileBuz.Termin_DateTime.Value.ToString("dd.MM.yyyy")));
										bolOhneJahr2 = false;
									} else {
										bdiG1.VariablenListe.Add(new BT_DruckVarWert("AnfangB", ""));
										bdiG1.VariablenListe.Add(new BT_DruckVarWert("Anfang21", ""));
									}
									if (spnzeileAltRen != null) {
										bdiG1.VariablenListe.Add(new BT_DruckVarWert("AltRenBUZ2", BT_AllgemeineFunktionen.KonvertToString(spnzeileAltRen.Betrag, 2)));
										bdiG1.VariablenListe.Add(new BT_DruckVarWert("Jahr2", spnzeileAltRen.Termin_DateTime.Value.ToString("dd.MM.yyyy")));
										bolOhneJahr2 = false;
									} else {
										bdiG1.VariablenListe.Add(new BT_DruckVarWert("AltRenBUZ2", ""));
									}
									if (spnzeileUr != null) {
										bdiG1.VariablenListe.Add(new BT_DruckVarWert("Anfang22", BT_AllgemeineFunktionen.KonvertToString(spnzeileUr.Betrag, 2)));
										bdiG1.VariablenListe.Add(new BT_DruckVarWert("Jahr2", spnzeileUr.Termin_DateTime.Value.ToString("dd.MM.yyyy")));
										bolOhneJahr2 = false;
									} else {
										bdiG1.VariablenListe.Add(new BT_DruckVarWert("Anfang22", ""));
									}
									if (bolOhneJahr2) {
										bdiG1.VariablenListe.Add(new BT_DruckVarWert("Jahr2", ""));
									}
								}
							} else {
								// A row with no right-hand partner gets all right-half
								// placeholders set empty.
								bdiG1.VariablenListe.Add(new BT_DruckVarWert("AnfangB", ""));
								bdiG1.VariablenListe.Add(new BT_DruckVarWert("Anfang21", ""));
								bdiG1.VariablenListe.Add(new BT_DruckVarWert("Anfang22", ""));
								bdiG1.VariablenListe.Add(new BT_DruckVarWert("AltRenBUZ2", ""));
								bdiG1.VariablenListe.Add(new BT_DruckVarWert("Jahr2", ""));
							}
							m_variantenListe.Add(bdiG1);
						}
					}
					// The closing block ends the rider group and is appended even when no rows
					// were built. bolStandaloneDU then switches the spacing of later footnotes to
					// Standard.
					bdiG1 = new BT_DruckInfoGruppen("GW_EBuzE") { VariantenNrInReport = 2190, Abstand = BT_BausteinAbstand.Abstand2, AnGruppeAnhaengen = true, LetzterBausteinInGruppe = true };
					m_variantenListe.Add(bdiG1);
					bolStandaloneDU = true;
				}
			}
			
			// The AVmG table is used for Zulagenrente and Buz2. bolFRZulagenRente removes column 2
			// from both halves, and Buz2 removes column 1.
			if (bolFRZulagenRente || bolBuz2) {
				bdiG1 = new BT_DruckInfoGruppen("GW_EAVmGa") { VariantenNrInReport = 2200, Abstand = BT_BausteinAbstand.Abstand2, AnGruppeAnhaengen = true, ErsterBausteinInGruppe = true };
				// #### Tabelle 1
				var bdiTab1 = new BT_DruckInfoErweitert("Tab1") { ZusatzInfo = BT_BausteinZusatzInfo.unverschieblich };
				var bdiTab2 = new BT_DruckInfoErweitert("Tab2") { ZusatzInfo = BT_BausteinZusatzInfo.unverschieblich };
				if (bolFRZulagenRente) {
					bdiTab1.AddDeleteSpalte(2, 1);
					bdiTab2.AddDeleteSpalte(2, 1);
				} else {
					bdiTab1.AddDeleteSpalte(1, 1);
					bdiTab2.AddDeleteSpalte(1, 1);
				}
				
				bdiG1.AddGruppeelemente(bdiTab1);
				bdiG1.AddGruppeelemente(bdiTab2);
				
				m_variantenListe.Add(bdiG1);
				
				// Rows come only from the main product's premium-free history. idauerRW here holds
				// the value from the supplementary-insurance section if that section ran,
				// otherwise the main table's value, so the row count can differ between those two
				// cases.
				if ((spnzeileBetragBeit2 != null) && spnzeileBetragBeit2.Verlaufseintrag.Count() > 0) {
					// Rounded-up half again: 24 years gives 12 rows, which pair entry 1 with entry
					// 13 for whole insurance years.
					iAnzahlZeilenMax = idauerRW / 2;
					if (iAnzahlZeilenMax * 2 < idauerRW) {
						iAnzahlZeilenMax = iAnzahlZeilenMax + 1;
					}
					
					// Each AVmG row is a single BT_DruckInfoErweitert block that belongs to the
					// group through AnGruppeAnhaengen. It has no nested halves.
					for (int i = 0; i < iAnzahlZeilenMax; i++) {
						var bdiZeile = new BT_DruckInfoErweitert("GW_EAVmGb") { VariantenNrInReport = 2201, Abstand = BT_BausteinAbstand.Abstand2, AnGruppeAnhaengen = true, ZusatzInfo = BT_BausteinZusatzInfo.unverschieblich };
						int iaktuelleZeile = i;
						if (!(_elProdHv.HatGebrochenesVersJahr())) {
							iaktuelleZeile++;
						}
						// The left value and date are written only when the entry exists.
						// Otherwise Anfang is set empty and Jahr is left out.
						if (spnzeileBetragBeit2.Verlaufseintrag.Count() > iaktuelleZeile) {
							bdiZeile.VariablenListe.Add(new BT_DruckVarWert("Anfang", BT_AllgemeineFunktionen.KonvertToString(spnzeileBetragBeit2.Verlaufseintrag.ElementAt(iaktuelleZeile).Betrag, 2)));
							bdiZeile.VariablenListe.Add(new BT_DruckVarWert("Jahr", spnzeileBetragBeit2.Verlaufseintrag.ElementAt(iaktuelleZeile).Termin_DateTime.Value.ToString("dd.MM.yyyy")));
						} else {
							bdiZeile.VariablenListe.Add(new BT_DruckVarWert("Anfang", ""));
						}
						// The right value is printed only when index iaktuelleZeile +
						// iAnzahlZeilenMax is inside the history. Otherwise Anfang2 and Jahr2 are
						// both set empty.
						if ((spnzeileBetragBeit2.Verlaufseintrag.Count() >= (iaktuelleZeile + iAnzahlZeilenMax)) && (iaktuelleZeile + iAnzahlZeilenMax < spnzeileBetragBeit2.Verlaufseintrag.Count())) {
							bdiZeile.VariablenListe.Add(new BT_DruckVarWert("Anfang2", BT_AllgemeineFunktionen.KonvertToString(spnzeileBetragBeit2.Verlaufseintrag.ElementAt((iaktuelleZeile + iAnzahlZeilenMax)).Betrag, 2)));
							bdiZeile.VariablenListe.Add(new BT_DruckVarWert("Jahr2", spnzeileBetragBeit2.Verlaufseintrag.ElementAt(iaktuelleZeile + iAnzahlZeilenMax).Termin_DateTime.Value.ToString("dd.MM.yyyy")));
						} else {
							bdiZeile.VariablenListe.Add(new BT_DruckVarWert("Anfang2", ""));
							bdiZeile.VariablenListe.Add(new BT_DruckVarWert("Jahr2", ""));
						}
						m_variantenListe.Add(bdiZeile);
					}
					
					// The AVmG closing block is the only block outside the footnotes that carries
					// bdiD1 and bdiD99. It is appended, and bolStandaloneDU set, only when the row
					// section above ran.
					bdiG1 = new BT_DruckInfoGruppen("GW_EAVmGE") { VariantenNrInReport = 2202, Abstand = BT_BausteinAbstand.Abstand2, AnGruppeAnhaengen = true, LetzterBausteinInGruppe = true };
					// Toplogo dazu
					bdiG1.TabellenKopf = bdiD1;
					bdiG1.FussBaustein = bdiD99;
					m_variantenListe.Add(bdiG1);
					bolStandaloneDU = true;
				}
			}
			
			// GW_FBuz explains what happens to BU and similar riders on premium-free conversion.
			// It is skipped for premium-free contracts and for bolRDE. Its counter starts at 6
			// template rows.
			if (!bolBeitragsfrei && !bolRDE) {
				bdiG2 = new BT_DruckInfoErweitert("GW_FBuz") { VariantenNrInReport = 2250, ZusatzInfo = BT_BausteinZusatzInfo.unverschieblich };
				bdiG2.TabellenKopf = bdiD1;
				bdiG2.FussBaustein = bdiD99;
				if (bolStandaloneDU) {
					bdiG2.Abstand = BT_BausteinAbstand.Standard;
				} else {
					bdiG2.Abstand = BT_BausteinAbstand.Abstand2;
				}
				
				int iAnzahlZeilenM = 6;
				// Variables are chosen in order. bolNs and the DAX variants get conversion
				// wording. A BT_ArbeitskraftAbsicherung main product picks conversion or
				// Beitragsfreistellung wording by tariff test and by TarifEndung with argument 4
				// against 2800. All other products get the Beitragsfreistellung wording.
				if (bolNs) {
					bdiG2.VariablenListe.Add(new BT_DruckVarWert("gestellte", "Bei der Umwandlung in eine prämienfreie"));
					bdiG2.VariablenListe.Add(new BT_DruckVarWert("entfallen", "entfallen"));
				} else if (bolDAX || bolDAXClub || bolDAXKonzeptBasisRente) {
					bdiG2.VariablenListe.Add(new BT_DruckVarWert("Beitragsfreistellung", "der Umwandlung in eine prämienfreie Versicherung eine Berufsunfähigkeits- oder Schulunfähigkeitsrente"));
					bdiG2.VariablenListe.Add(new BT_DruckVarWert("gestellte", "Bei der Umwandlung in eine prämienfreie"));
					bdiG2.VariablenListe.Add(new BT_DruckVarWert("entfallen", "entfallen in der Regel"));
				} else if (_elProdHv is BT_ArbeitskraftAbsicherung && IstSuperMELTENEXTarif(_hvProd)) {
					bdiG2.VariablenListe.Add(new BT_DruckVarWert("Beitragsfreistellung", "der Umwandlung in eine prämienfreie Versicherung eine Berufsunfähigkeits-, Schulunfähigkeits-, Unfall-Berufsunfähigkeits-, Erwerbsunfähigkeits-, Erwerbsausfall- oder Pflegerente"));
					bdiG2.VariablenListe.Add(new BT_DruckVarWert("gestellte", "Für eine prämienfrei umgewandelte"));
					bdiG2.VariablenListe.Add(new BT_DruckVarWert("entfallen", "entfallen in der Regel"));
				} else {
					if (_elProdHv is BT_ArbeitskraftAbsicherung) {
						if (TarifEndung(_elProdHv, 4) >= 2800) {
							bdiG2.VariablenListe.Add(new BT_DruckVarWert("Beitragsfreistellung", "der Umwandlung in eine beitragsfreie Versicherung eine Berufsunfähigkeits-, Schulunfähigkeits-, Unfall-Berufsunfähigkeits-, Erwerbsunfähigkeits-, Erwerbsausfall- oder Pflegerente"));
							bdiG2.VariablenListe.Add(new BT_DruckVarWert("gestellte", "Für eine beitragsfrei umgewandelte"));
							bdiG2.VariablenListe.Add(new BT_DruckVarWert("entfallen", "entfallen in der Regel"));
						} else {
							bdiG2.VariablenListe.Add(new BT_DruckVarWert("Beitragsfreistellung", "Beitragsfreistellung eine Berufsunfähigkeits-, Schulunfähigkeits-, Unfall-Berufsunfähigkeits-, Erwerbsunfähigkeits-, Erwerbsausfall- oder Pflegerente"));
							bdiG2.VariablenListe.Add(new BT_DruckVarWert("gestellte", "Für eine beitragsfrei gestellte"));
							bdiG2.VariablenListe.Add(new BT_DruckVarWert("entfallen", "entfallen in der Regel"));
						}
					} else {
						bdiG2.VariablenListe.Add(new BT_DruckVarWert("Beitragsfreistellung", "Beitragsfreistellung eine Berufsunfähigkeits-, Schulunfähigkeits-, Unfall-Berufsunfähigkeits-, Erwerbsunfähigkeits-, Erwerbsausfall- oder Pflegerente"));
						bdiG2.VariablenListe.Add(new BT_DruckVarWert("gestellte", "Für eine beitragsfrei gestellte"));
						bdiG2.VariablenListe.Add(new BT_DruckVarWert("entfallen", "entfallen in der Regel"));
					}
				}
				
				// Baz wins over pupil or student BU, which wins over bolNs. Otherwise the
				// Pflegebedürftigkeit wording is added when the first BUZ returned by GetBUZen is
				// a premium variant.
				if (_hvProd.HatBaz()) {
					bdiG2.VariablenListe.Add(new BT_DruckVarWert("BUDU", "Erwerbsausfall"));
				} else if (_hvProd.HatSchuelerBU(PersonenListe) || _hvProd.HatStudentBU(PersonenListe)) {
					if (bolNs) {
						bdiG2.VariablenListe.Add(new BT_DruckVarWert("BUDU", "Schulunfähigkeit"));
					} else {
						bdiG2.VariablenListe.Add(new BT_DruckVarWert("BUDU", "Schul- bzw. Erwerbsunfähigkeit"));
					}
				} else if (bolNs) {
					bdiG2.VariablenListe.Add(new BT_DruckVarWert("BUDU", "Berufsunfähigkeit"));
				} else {
					if (_hvProd.GetBUZen().Count > 0 && _hvProd.GetBUZen().FirstOrDefault().IstPremiumvariante()) {
						bdiG2.VariablenListe.Add(new BT_DruckVarWert("BUDU", "Berufsunfähigkeit bzw. Pflegebedürftigkeit"));
					} else {
						bdiG2.VariablenListe.Add(new BT_DruckVarWert("BUDU", "Berufsunfähigkeit"));
					}
				}
				
				// Without riders, rows 2 to 5 go. Zulagenrente with RrJn keeps row 5. bolNs keeps
				// row 2. All others keep row 3. Example for the last case: 6 − 3 = 3, minus 1
				// without BpJn, leaves 2 rows and the block is appended.
				if (_hvProd.GetZusatzVersicherungen().Count == 0) {
					bdiG2.AddDeleteZeile(2, 4);
					iAnzahlZeilenM = iAnzahlZeilenM - 4;
					
				} else if (_elProdHv.IstZulagenRente() && _hvProd.RrJn(insuredPerson)) {
					bdiG2.AddDeleteZeile(2, 3);
					iAnzahlZeilenM = iAnzahlZeilenM - 3;
					
				} else if (bolNs) {
					bdiG2.AddDeleteZeile(3, 3);
					iAnzahlZeilenM = iAnzahlZeilenM - 3;
					
				} else {
					bdiG2.AddDeleteZeile(4, 2);
					bdiG2.AddDeleteZeile(2, 1);
					iAnzahlZeilenM = iAnzahlZeilenM - 3;
					
				}
				
				// Products whose TarifEndung with argument 4 is below 2800 add a sentence saying
				// that values from dropped riders are credited. All others start the text directly
				// with Näheres.
				if (TarifEndung(_elProdHv, 4) < 2800) {
					bdiG2.VariablenListe.Add(new BT_DruckVarWert("Naeheres", "Vorhandene Werte aus wegfallenden Zusatzversicherungen werden gutgebracht. Näheres"));
				} else {
					bdiG2.VariablenListe.Add(new BT_DruckVarWert("Naeheres", "Näheres"));
				}
				
				// RPrem is filled when the BU rent block of either person is a premium variant.
				// The explanation covers the lifelong care annuity, which is then reduced to the
				// premium-free BU annuity as well.
				if ((_hvProd.GetBuzRente(insuredPerson) != null && _hvProd.GetBuzRente(insuredPerson).IstPremiumvariante()) || (mitversicherterPerson != null && _hvProd.GetBuzRente(mitversicherterPerson) != null && _hvProd.GetBuzRente(mitversicherterPerson).IstPremiumvariante())) {
					bdiG2.VariablenListe.Add(new BT_DruckVarWert("RPrem", "Die bei Pflegebedürftigkeit zusätzlich versicherte lebenslange Pflegerente wird ebenfalls auf die angegebene beitragsfreie Jahresrente bei Berufsunfähigkeit reduziert."));
				} else {
					bdiG2.VariablenListe.Add(new BT_DruckVarWert("RPrem", ""));
				}
				
				// Row 1 needs BpJn for either person, and row 0 needs riders without RrJn. Without
				// riders and without BpJn the count reaches 6 − 4 − 1 − 1 = 0, and the block is
				// dropped.
				if (!(_hvProd.BpJn(insuredPerson) || (mitversicherterPerson != null && _hvProd.BpJn(mitversicherterPerson)))) {
					bdiG2.AddDeleteZeile(1, 1);
					iAnzahlZeilenM = iAnzahlZeilenM - 1;
				}
				
				if (_hvProd.GetZusatzVersicherungen().Count == 0 || _hvProd.RrJn(insuredPerson)) {
					bdiG2.AddDeleteZeile(0, 1);
					iAnzahlZeilenM = iAnzahlZeilenM - 1;
				}
				
				bdiG2.AddDeleteSpalte(1, 1);
				
				if (iAnzahlZeilenM > 0) {
					m_variantenListe.Add(bdiG2);
				}
			}
			
			// GW_FLeben is built twice. This instance always removes row 5 and works with rows 0
			// to 4. The second instance further down keeps only row 5. The counter starts at 6.
			if (bolUnterjaehrigRisiko || bolRisiko || bolRIET || bolZue || bolNs) {
				bdiG2 = new BT_DruckInfoErweitert("GW_FLeben") { VariantenNrInReport = 2260, ZusatzInfo = BT_BausteinZusatzInfo.unverschieblich };
				bdiG2.TabellenKopf = bdiD1;
				bdiG2.FussBaustein = bdiD99;
				bdiG2.Abstand = BT_BausteinAbstand.Abstand2;
				int iAnzahlZeilenM = 6;
				
				if (bolRIET && bolBeiProduktEinzelzusatzunfall) {
					bdiG2.VariablenListe.Add(new BT_DruckVarWert("Andernfalls", ""));
				} else {
					bdiG2.VariablenListe.Add(new BT_DruckVarWert("Andernfalls", "Andernfalls wird der Rückkaufswert ausgezahlt."));
				}
				
				// Beginn takes the same date logic as the title: start plus alter years for
				// bolRisiko, the Abrufphase start text when there is an Abrufphase, and otherwise
				// the expiry date.
				if (bolRisiko) {
					bdiG2.VariablenListe.Add(new BT_DruckVarWert("Beginn", _elProdHv.Beginn_DateTime.Value.AddYears(alter).ToString("dd.MM.yyyy")));
				} else if (_elProdHv.HatAbrufphase()) {
					bdiG2.VariablenListe.Add(new BT_DruckVarWert("Beginn", this.BeginnAbrufphaseText(_elProdHv)));
				} else {
					bdiG2.VariablenListe.Add(new BT_DruckVarWert("Beginn", _elProdHv.Ablauf_DateTime.Value.ToString("dd.MM.yyyy")));
				}
				
				bdiG2.AddDeleteZeile(5, 1);
				iAnzahlZeilenM = iAnzahlZeilenM - 1;
				
				// Row 4 stays only for bolRisiko while premiums are paid, and row 3 only for group
				// tariffs with PS ending 94.
				if (!bolRisiko || bolBeitragsfrei) {
					bdiG2.AddDeleteZeile(4, 1);
					iAnzahlZeilenM = iAnzahlZeilenM - 1;
				}
				
				if (ibiTarifendungPS != 94 || !GruppenTarif(_hvProd)) {
					bdiG2.AddDeleteZeile(3, 1);
					iAnzahlZeilenM = iAnzahlZeilenM - 1;
				}
				
				// bolNs removes rows 0 and 1. bolZue keeps row 1 and fills HRenTxt. Everything
				// else keeps row 0 unless the contract is premium-free or has PS ending 94 or 21.
				// Example for a RIET product with PS 11 that is not premium-free: 6 − 1 − 1 − 1 −
				// 2 leaves 1, and row 0 prints.
				if (bolNs) {
					bdiG2.AddDeleteZeile(0, 2);
					iAnzahlZeilenM = iAnzahlZeilenM - 2;
				} else if (bolZue) {
					bdiG2.AddDeleteZeile(2, 1);
					bdiG2.AddDeleteZeile(0, 1);
					iAnzahlZeilenM = iAnzahlZeilenM - 2;
					bdiG2.VariablenListe.Add(new BT_DruckVarWert("HRenTxt", "Hinterbliebenenrente"));
					
				} else {
					bdiG2.AddDeleteZeile(1, 2);
					iAnzahlZeilenM = iAnzahlZeilenM - 2;
					if (bolBeitragsfrei || ibiTarifendungPS == 94 || ibiTarifendungPS == 21) {
						bdiG2.AddDeleteZeile(0, 1);
						iAnzahlZeilenM = iAnzahlZeilenM - 1;
					}
				}
				
				// Para prefers § 7 for non-smoker tariffs, then the general-conditions wording for
				// a BT_ArbeitskraftAbsicherung main product that passes the tariff test, and
				// otherwise § 3.
				if (_elProdHv.IstNichtrauchertarif()) {
					bdiG2.VariablenListe.Add(new BT_DruckVarWert("Para", "§ 7 der Allgemeinen Bedingungen"));
				} else if (_elProdHv is BT_ArbeitskraftAbsicherung && IstSuperMELTENEXTarif(_hvProd)) {
					bdiG2.VariablenListe.Add(new BT_DruckVarWert("Para", "den Allgemeinen Bedingungen"));
				} else {
					bdiG2.VariablenListe.Add(new BT_DruckVarWert("Para", "§ 3 der Tarifbedingungen"));
				}
				
				bdiG2.AddDeleteSpalte(1, 1);
				if (iAnzahlZeilenM > 0) {
					m_variantenListe.Add(bdiG2);
				}
			} else if (bolNurFRVariante || bolFRVariante || bolFRVariante8 || bolFRRR || bolFondPlusCo || bolFRFond || bolEigeneBedingungFVV || bolNPRAbzinsd || bolStornoaffRestwert || (bolDAX && !bolBeitragsfrei)) {
				// First GW_FRente, which has 9 template rows. Example for bolNurFRVariante with FV
				// 1, not premium-free and not DAX: rows 8, 4 to 7, 3, 2 and 1 go, 9 − 8 leaves 1,
				// and only row 0 prints.
				bdiG2 = new BT_DruckInfoErweitert("GW_FRente") { VariantenNrInReport = 2270, ZusatzInfo = BT_BausteinZusatzInfo.unverschieblich };
				bdiG2.TabellenKopf = bdiD1;
				bdiG2.FussBaustein = bdiD99;
				// bolFRVariante8 products without any BU rent on either person get Standard
				// spacing, and all others get Abstand2.
				if (bolFRVariante8 && !(_hvProd.HatBuzRente(insuredPerson) || (mitversicherterPerson != null && _hvProd.HatBuzRente(mitversicherterPerson)))) {
					bdiG2.Abstand = BT_BausteinAbstand.Standard;
				} else {
					bdiG2.Abstand = BT_BausteinAbstand.Abstand2;
				}
				int iAnzahlZeilenM = 9;
				if (IstSuperMELTENEXTarif(_hvProd)) {
					bdiG2.VariablenListe.Add(new BT_DruckVarWert("Par", "den Allgemeinen Bedingungen"));
				} else if (bolRDE) {
					bdiG2.VariablenListe.Add(new BT_DruckVarWert("Par", "§ 5 der Allgemeinen Bedingungen"));
				} else {
					bdiG2.VariablenListe.Add(new BT_DruckVarWert("Par", "§ 3 der Tarifbedingungen"));
				}
				
				if (!bolStornoaffRestwert) {
					bdiG2.AddDeleteZeile(8, 1);
					iAnzahlZeilenM = iAnzahlZeilenM - 1;
				}
				
				// DAX products remove rows 5 to 7. Row 4 stays with an immerText about the minimum
				// value unless the product is paid by single payment. Non-DAX products remove rows
				// 4 to 7 in one call.
				if (_hvProd.IstDaxRente()) {
					bdiG2.AddDeleteZeile(5, 3);
					iAnzahlZeilenM = iAnzahlZeilenM - 3;
					if (_hvProd.GetZahlweise() == BT_ST_Zahlungsweise.Einmalig_6) {
						bdiG2.AddDeleteZeile(4, 1);
						iAnzahlZeilenM = iAnzahlZeilenM - 1;
					} else {
						bdiG2.VariablenListe.Add(new BT_DruckVarWert("immerText", "Bei Umwandlung des Vertrags in eine prämienfreie Versicherung muss der in den Allgemeinen Bedingungen genannte Mindestwert erreicht werden. Andernfalls wird der Rückkaufswert ausgezahlt."));
					}
				} else {
					bdiG2.AddDeleteZeile(4, 4);
					iAnzahlZeilenM = iAnzahlZeilenM - 4;
				}
				
				// Row 3 is only for bolFRVariante8, row 2 only for FV ending 9, and row 1 only for
				// FV ending 5 while premiums are paid. bolFondPlusCo removes all three.
				if (!bolFRVariante8 || bolFondPlusCo) {
					bdiG2.AddDeleteZeile(3, 1);
					iAnzahlZeilenM = iAnzahlZeilenM - 1;
				}
				
				if (ibiTarifendungFV != 9 || bolFondPlusCo) {
					bdiG2.AddDeleteZeile(2, 1);
					iAnzahlZeilenM = iAnzahlZeilenM - 1;
				}
				
				if (ibiTarifendungFV != 5 || bolFondPlusCo || bolBeitragsfrei) {
					bdiG2.AddDeleteZeile(1, 1);
					iAnzahlZeilenM = iAnzahlZeilenM - 1;
				}
				
				// Row 0 stays only while premiums are paid and the product is bolNurFRVariante,
				// bolFRRR, bolFondPlusCo or bolNPRAbzinsd.
				if (bolBeitragsfrei) {
					bdiG2.AddDeleteZeile(0, 1);
					iAnzahlZeilenM = iAnzahlZeilenM - 1;
				} else if (!bolNurFRVariante && !bolFRRR && !bolFondPlusCo && !bolNPRAbzinsd) {
					bdiG2.AddDeleteZeile(0, 1);
					iAnzahlZeilenM = iAnzahlZeilenM - 1;
				}
				
				bdiG2.AddDeleteSpalte(1, 1);
				if (iAnzahlZeilenM > 0) {
					m_variantenListe.Add(bdiG2);
				}
				
			} else if (bolFRZulagenRente || bolBuz2) {
				// GW_FRent7 has no counter and is always appended. Which of rows 4 and 5 goes
				// depends on whether riders exist, and row 3 goes for
				// bolBeiProduktEinzelzusatzunfall or when there are no riders.
				bdiG2 = new BT_DruckInfoErweitert("GW_FRent7") { VariantenNrInReport = 2271, ZusatzInfo = BT_BausteinZusatzInfo.unverschieblich };
				bdiG2.TabellenKopf = bdiD1;
				bdiG2.FussBaustein = bdiD99;
				bdiG2.Abstand = BT_BausteinAbstand.Standard;
				if (_hvProd.GetZusatzVersicherungen().Count() > 0) {
					bdiG2.AddDeleteZeile(5, 1);
				} else {
					bdiG2.AddDeleteZeile(4, 1);
				}
				
				if (bolBeiProduktEinzelzusatzunfall) {
					bdiG2.AddDeleteZeile(3, 1);
				} else if (_hvProd.GetZusatzVersicherungen().Count == 0) {
					bdiG2.AddDeleteZeile(3, 1);
				}
				
				// bolFRZulagenRente removes rows 1 and 2. Buz2 keeps one of them depending on the
				// security concept and removes row 0. BG switches between Jahresrente for
				// InvestGarant products and the contribution-guarantee wording for all others.
				if (bolFRZulagenRente) {
					bdiG2.AddDeleteZeile(1, 2);
				} else {
					if (_elProdHv.HatSicherungskonzept()) {
						bdiG2.AddDeleteZeile(1, 1);
					} else {
						bdiG2.AddDeleteZeile(2, 1);
					}
					bdiG2.AddDeleteZeile(0, 1);
				}
				
				if (_elProdHv.IstInvestGarant()) {
					bdiG2.VariablenListe.Add(new BT_DruckVarWert("BG", "Jahresrente"));
				} else {
					bdiG2.VariablenListe.Add(new BT_DruckVarWert("BG", "Beitragserhaltungs-Garantie"));
				}
				bdiG2.AddDeleteSpalte(1, 1);
				m_variantenListe.Add(bdiG2);
				
			} else if (bolZusatzunfall || bolStaUn) {
				
				// First GW_FIBU. It removes rows 5 to 7 and works with rows 0 to 4, while the
				// second instance further down keeps rows 5 to 7. In between, other footnotes are
				// appended.
				bdiG2 = new BT_DruckInfoErweitert("GW_FIBU") { VariantenNrInReport = 2280, ZusatzInfo = BT_BausteinZusatzInfo.unverschieblich };
				bdiG2.TabellenKopf = bdiD1;
				bdiG2.FussBaustein = bdiD99;
				bdiG2.Abstand = BT_BausteinAbstand.Abstand2;
				
				// Para and beitragsfreie follow the tariff test, but only for a
				// BT_ArbeitskraftAbsicherung main product. The bolStaUn and bolZusatzunfall
				// combinations with bolBeiProduktEinzelzusatzunfall blank the surrender sentences.
				if (_elProdHv is BT_ArbeitskraftAbsicherung && IstSuperMELTENEXTarif(_hvProd)) {
					bdiG2.VariablenListe.Add(new BT_DruckVarWert("Para", "den Allgemeinen Bedingungen"));
					bdiG2.VariablenListe.Add(new BT_DruckVarWert("beitragsfreie", "prämienfreie"));
				} else {
					bdiG2.VariablenListe.Add(new BT_DruckVarWert("Para", "§ 3 der Tarifbedingungen"));
					bdiG2.VariablenListe.Add(new BT_DruckVarWert("beitragsfreie", "beitragsfreie"));
				}
				
				if (bolStaUn && bolBeiProduktEinzelzusatzunfall) {
					bdiG2.VariablenListe.Add(new BT_DruckVarWert("RueckWertTxt", ""));
					bdiG2.VariablenListe.Add(new BT_DruckVarWert("gestellten", "umgewandelten"));
				} else {
					bdiG2.VariablenListe.Add(new BT_DruckVarWert("RueckWertTxt", "Andernfalls wird statt der beitragsfreien Rente der Rückkaufswert ausgezahlt."));
					bdiG2.VariablenListe.Add(new BT_DruckVarWert("gestellten", "gestellten"));
				}
				
				if (bolZusatzunfall && bolBeiProduktEinzelzusatzunfall) {
					bdiG2.VariablenListe.Add(new BT_DruckVarWert("Andernfalls", ""));
				} else {
					bdiG2.VariablenListe.Add(new BT_DruckVarWert("Andernfalls", "Andernfalls erlischt der Vertrag ohne Auszahlung eines Rückkaufswertes."));
				}
				// Row 4 stays only for premium BU products. bolStaUn always removes row 0, removes
				// rows 1 and 2 when premium-free, and removes row 2 for PS endings below 10; a
				// null ending fails that test and keeps row 2. Rider products remove rows 1 to 3,
				// so only row 0, plus row 4 for premium BU, remains.
				bdiG2.AddDeleteZeile(5, 3);
				if (!_elProdHv.IstPremiumBU()) {
					bdiG2.AddDeleteZeile(4, 1);
				}
				
				if (bolStaUn) {
					if (bolBeitragsfrei) {
						bdiG2.AddDeleteZeile(1, 2);
					} else {
						if (ibiTarifendungPS < 10) {
							bdiG2.AddDeleteZeile(2, 1);
						}
					}
					bdiG2.AddDeleteZeile(0, 1);
				} else {
					bdiG2.AddDeleteZeile(1, 3);
				}
				bdiG2.AddDeleteSpalte(1, 1);
				m_variantenListe.Add(bdiG2);
				
			} else if (bolFLV || bolLwKapitalisierung || bolBuz || bolPKRent || bolFLVAbrufmodell || bolDAXKonzeptBasisRente) {
				// GW_FFLV covers FLV, LwKapitalisierung, Buz, PKRent, FLV-Abrufmodell and DAX
				// concept Basisrente. Each branch below removes the rows that belong to the other
				// product groups.
				bdiG2 = new BT_DruckInfoErweitert("GW_FFLV") { VariantenNrInReport = 2290, ZusatzInfo = BT_BausteinZusatzInfo.unverschieblich };
				bdiG2.TabellenKopf = bdiD1;
				bdiG2.FussBaustein = bdiD99;
				if (bolFRVariante8 && !(_hvProd.HatBuzRente(insuredPerson) || (mitversicherterPerson != null && _hvProd.HatBuzRente(mitversicherterPerson)))) {
					bdiG2.Abstand = BT_BausteinAbstand.Standard;
				} else {
					bdiG2.Abstand = BT_BausteinAbstand.Abstand2;
				}
				
				// PS endings 70, 77 and 78 name the Erlebensfallleistung, and all other endings
				// the contribution guarantee. Paragraph switches to 14 only for the DAX concept
				// Basisrente.
				if ((ibiTarifendungPS == 77) || (ibiTarifendungPS == 70) || (ibiTarifendungPS == 78)) {
					bdiG2.VariablenListe.Add(new BT_DruckVarWert("BtrgGarText", "Erlebensfallleistung"));
				} else {
					bdiG2.VariablenListe.Add(new BT_DruckVarWert("BtrgGarText", "Beitragserhaltungs-Garantie"));
				}
				
				if (bolDAXKonzeptBasisRente) {
					bdiG2.VariablenListe.Add(new BT_DruckVarWert("Paragraph", "14 der Allgemeinen Bedingungen"));
				} else {
					bdiG2.VariablenListe.Add(new BT_DruckVarWert("Paragraph", "3 der Tarifbedingungen"));
				}
				
				// bolPKRent keeps one of rows 5 and 6, chosen by the security concept. The Buz and
				// DAX branch works in rows 8 to 11. bolFLV and bolFLVAbrufmodell remove rows 3 to
				// 11 and keep rows 0 to 2 or row 2 respectively.
				if (bolPKRent) {
					bdiG2.AddDeleteZeile(7, 5);
					if (!_elProdHv.HatSicherungskonzept()) {
						bdiG2.AddDeleteZeile(6, 1);
					} else {
						bdiG2.AddDeleteZeile(5, 1);
					}
					bdiG2.AddDeleteZeile(0, 5);
				} else if (bolBuz || bolDAXKonzeptBasisRente) {
					if (bolDAXKonzeptBasisRente) {
						bdiG2.AddDeleteZeile(9, 2);
					} else if (_elProdHv.HatSicherungskonzept()) {
						bdiG2.AddDeleteZeile(10, 2);
					} else {
						bdiG2.AddDeleteZeile(11, 1);
						bdiG2.AddDeleteZeile(9, 1);
					}
					
					if (_elProdHv.HatSicherungskonzept() || bolDAXKonzeptBasisRente) {
						bdiG2.AddDeleteZeile(8, 1);
					}
					bdiG2.AddDeleteZeile(0, 7);
				} else if (bolFLV) {
					bdiG2.AddDeleteZeile(3, 9);
					if (!_elProdHv.HatAbrufphase() || !_elProdHv.IstFondsgebunden() || _elProdHv.IstRententarif() || !_elProdHv.IstGTarif()) {
						bdiG2.AddDeleteZeile(1, 1);
					}
				} else if (bolFLVAbrufmodell) {
					bdiG2.AddDeleteZeile(3, 9);
					bdiG2.AddDeleteZeile(0, 2);
				} else {
					// Remaining products remove rows 7 to 11 and rows 0 to 2. They keep row 5 or 6
					// by security concept, and rows 3 and 4 when their own tests pass.
					bdiG2.AddDeleteZeile(7, 5);
					if (!_elProdHv.HatSicherungskonzept()) {
						bdiG2.AddDeleteZeile(6, 1);
					} else {
						bdiG2.AddDeleteZeile(5, 1);
					}
					// The && binds before ||, so a product without an Abrufphase always loses row
					// 4, whatever its fund, pension and G-tariff status.
					if ((!_elProdHv.IstFondsgebunden() || !_elProdHv.IstRententarif() || !_elProdHv.IstGTarif()) && !_elProdHv.HatSicherungskonzept() || !_elProdHv.HatAbrufphase()) {
						bdiG2.AddDeleteZeile(4, 1);
					}
					if (bolLgw || (ibiTarifendungPS == 70 && _hvProd.IstTarifVerteilteKosten())) {
						bdiG2.AddDeleteZeile(3, 1);
					}
					bdiG2.AddDeleteZeile(0, 3);
				}
				
				if (_hvProd.IstTarifMitAbrufzeitraum()) {
					bdiG2.VariablenListe.Add(new BT_DruckVarWert("AbrufTxt", "des Abrufzeitraums"));
				} else {
					bdiG2.VariablenListe.Add(new BT_DruckVarWert("AbrufTxt", "der Abrufphase"));
				}
				bdiG2.AddDeleteSpalte(1, 1);
				m_variantenListe.Add(bdiG2);
			}
			
			// GW_FAPD is added for products with an Abrufphase unless bolFLV, bolLwKapitalisierung
			// or bolStornoaffRestwert already covers it. VS uses Altersrente for pension tariffs.
			// PS ending 54 keeps row 1, and all other endings keep row 0.
			if (_elProdHv.HatAbrufphase() && !bolFLV && !bolLwKapitalisierung && !bolStornoaffRestwert) {
				bdiG2 = new BT_DruckInfoErweitert("GW_FAPD") { VariantenNrInReport = 2300, ZusatzInfo = BT_BausteinZusatzInfo.unverschieblich };
				bdiG2.TabellenKopf = bdiD1;
				bdiG2.FussBaustein = bdiD99;
				if (bolStandaloneDU) {
					bdiG2.Abstand = BT_BausteinAbstand.Standard;
				} else {
					bdiG2.Abstand = BT_BausteinAbstand.Abstand2;
				}
				if (_elProdHv.IstRententarif()) {
					bdiG2.VariablenListe.Add(new BT_DruckVarWert("VS", "Altersrente"));
				} else {
					bdiG2.VariablenListe.Add(new BT_DruckVarWert("VS", "Versicherungssumme"));
				}
				bdiG2.AddDeleteSpalte(1, 1);
				if (ibiTarifendungPS == 54) {
					bdiG2.AddDeleteZeile(0, 1);
				} else {
					bdiG2.AddDeleteZeile(1, 1);
				}
				if (_hvProd.IstTarifMitAbrufzeitraum()) {
					bdiG2.VariablenListe.Add(new BT_DruckVarWert("AbrufTxt", "des Abrufzeitraums"));
				} else {
					bdiG2.VariablenListe.Add(new BT_DruckVarWert("AbrufTxt", "der Abrufphase"));
				}
				m_variantenListe.Add(bdiG2);
			}
			
			// Second GW_FLeben. It always removes rows 0 to 4 and keeps row 5 only for tariffs
			// that are not non-smoker tariffs. For a non-smoker tariff the counter reaches 0 and
			// the block is not appended.
			if (bolUnterjaehrigRisiko || bolRisiko || bolRIET || bolNPRAbzinsd || bolNs) {
				bdiG2 = new BT_DruckInfoErweitert("GW_FLeben") { VariantenNrInReport = 2260, ZusatzInfo = BT_BausteinZusatzInfo.unverschieblich };
				bdiG2.TabellenKopf = bdiD1;
				bdiG2.FussBaustein = bdiD99;
				bdiG2.Abstand = BT_BausteinAbstand.Abstand2;
				int iAnzahlZeilenM = 1;
				
				if (_elProdHv.IstNichtrauchertarif()) {
					bdiG2.AddDeleteZeile(5, 1);
					iAnzahlZeilenM = iAnzahlZeilenM - 1;
				}
				bdiG2.AddDeleteZeile(0, 5);
				bdiG2.AddDeleteSpalte(1, 1);
				if (iAnzahlZeilenM > 0) {
					m_variantenListe.Add(bdiG2);
				}
			} else if (bolNurFRVariante || bolFRVariante || bolFRVariante8 || bolFRRR || bolFondPlusCo || bolFRFond || bolEigeneBedingungFVV || bolFRHvpk || bolDAX || bolDAXClub) {
				
				// Second GW_FRente. Rows 8 and 0 to 3 always go, so only rows 4 to 7 are left.
				// Example for FV 1, not premium-free, PS not 70: rows 5 to 7 go, row 4 stays, 9 −
				// 1 − 3 − 4 leaves 1, and the block is appended.
				bdiG2 = new BT_DruckInfoErweitert("GW_FRente") { VariantenNrInReport = 2270, ZusatzInfo = BT_BausteinZusatzInfo.unverschieblich };
				bdiG2.TabellenKopf = bdiD1;
				bdiG2.FussBaustein = bdiD99;
				bdiG2.Abstand = BT_BausteinAbstand.Abstand2;
				int iAnzahlZeilenM = 9;
				
				bdiG2.AddDeleteZeile(8, 1);
				iAnzahlZeilenM = iAnzahlZeilenM - 1;
				
				if (ibiTarifendungFV != 9 || bolFondPlusCo) {
					bdiG2.AddDeleteZeile(7, 1);
					iAnzahlZeilenM = iAnzahlZeilenM - 1;
				}
				// Row 6 is for FV ending 5 on premium-free contracts and row 5 for FV ending 5
				// while premiums are paid, so at most one of them stays. bolFondPlusCo removes
				// both.
				if (bolFondPlusCo || !(ibiTarifendungFV == 5 && bolBeitragsfrei)) {
					bdiG2.AddDeleteZeile(6, 1);
					iAnzahlZeilenM = iAnzahlZeilenM - 1;
				}
				if (bolFondPlusCo || !(ibiTarifendungFV == 5 && !bolBeitragsfrei)) {
					bdiG2.AddDeleteZeile(5, 1);
					iAnzahlZeilenM = iAnzahlZeilenM - 1;
				}
				if ((ibiTarifendungPS == 70) && _hvProd.IstTarifVerteilteKosten() && bolBeitragsfrei) {
					bdiG2.AddDeleteZeile(4, 1);
					iAnzahlZeilenM = iAnzahlZeilenM - 1;
				}
				// immerText picks one of three fixed sentences: two for DAX products, chosen by
				// single payment versus regular premiums, and one for all other products.
				if (_hvProd.IstDaxRente()) {
					if (_hvProd.GetZahlweise() == BT_ST_Zahlungsweise.Einmalig_6) {
						bdiG2.VariablenListe.Add(new BT_DruckVarWert("immerText", "Die angegebenen Werte ergeben sich aus den vertraglich vereinbarten Beiträgen und erhöhen sich gegebenenfalls durch Werte aus der Indexpartizipation bzw. sicheren Verzinsung."));
					} else {
						bdiG2.VariablenListe.Add(new BT_DruckVarWert("immerText", "Die angegebenen Werte ergeben sich aus den vertraglich vereinbarten Beiträgen. Überschüsse und Werte aus der Indexpartizipation sind nicht enthalten."));
					}
				} else {
					bdiG2.VariablenListe.Add(new BT_DruckVarWert("immerText", "Bei den Wertangaben sind vorhandene Überschusswerte nicht berücksichtigt; sie erhöhen noch die angegebenen Tabellenwerte."));
				}
				bdiG2.AddDeleteZeile(0, 4);
				iAnzahlZeilenM = iAnzahlZeilenM - 4;
				
				bdiG2.AddDeleteSpalte(1, 1);
				if (iAnzahlZeilenM > 0) {
					m_variantenListe.Add(bdiG2);
				}
			}
			
			// Products with dynamic increases get GW_FPlus. FLV and the NF pension variants keep
			// row 1, and all other products keep row 0.
			if (_elProdHv.HatDynamik()) {
				bdiG2 = new BT_DruckInfoErweitert("GW_FPlus") { VariantenNrInReport = 2310, ZusatzInfo = BT_BausteinZusatzInfo.unverschieblich };
				bdiG2.TabellenKopf = bdiD1;
				bdiG2.FussBaustein = bdiD99;
				bdiG2.Abstand = BT_BausteinAbstand.Abstand2;
				if (_elProdHv.IstFLV() || _elProdHv.IstNFCR() || _elProdHv.IstNFR() || _elProdHv.IstNFRP()) {
					bdiG2.AddDeleteZeile(_delEineZeile: 0, _wieOft: 1);
				} else {
					bdiG2.AddDeleteZeile(_delEineZeile: 1, _wieOft: 1);
				}
				bdiG2.AddDeleteSpalte(1, 1);
				m_variantenListe.Add(bdiG2);
			}
			
			// GW_FN2X05 is added for bolUnterjaehrigRisiko with FV ending 5, except for NV
			// products and Tarifstufe 100. It has no variables or deletions.
			if (bolUnterjaehrigRisiko && ibiTarifendungFV == 5 && !_elProdHv.IstNV() && _elProdHv.Tarifstufe != 100) {
				BT_DruckInfoErweitert bdiG4 = new BT_DruckInfoErweitert("GW_FN2X05") { VariantenNrInReport = 2320, ZusatzInfo = BT_BausteinZusatzInfo.unverschieblich };
				bdiG4.TabellenKopf = bdiD1;
				bdiG4.FussBaustein = bdiD99;
				bdiG4.Abstand = BT_BausteinAbstand.Abstand2;
				
				m_variantenListe.Add(bdiG4);
			}
			
			if (bolZusatzunfall || bolStaUn) {
				// Second GW_FIBU. It removes rows 0 to 4 and keeps row 5, plus row 7 with the
				// waiting period and row 6 with the end of the deferral when those values exist.
				bdiG2 = new BT_DruckInfoErweitert("GW_FIBU") { VariantenNrInReport = 2280, ZusatzInfo = BT_BausteinZusatzInfo.unverschieblich };
				bdiG2.TabellenKopf = bdiD1;
				bdiG2.FussBaustein = bdiD99;
				bdiG2.Abstand = BT_BausteinAbstand.Abstand2;
				if (bolStaUn) {
					// For bolStaUn the waiting period comes from the main insurance as
					// BT_PflegeAbsicherung, in months, and is shown only while premiums are paid.
					// A main insurance of another type gives null from the as cast, and row 7 is
					// removed.
					BT_PflegeAbsicherung spnzeilePflege = _hvProd.GetHauptVersicherung() as BT_PflegeAbsicherung;
					if (spnzeilePflege != null && spnzeilePflege.Karrenzzeit != null && (spnzeilePflege.Karrenzzeit.GetDauerInMonaten() ?? 0) > 0 && !bolBeitragsfrei) {
						bdiG2.VariablenListe.Add(new BT_DruckVarWert("Karenz", spnzeilePflege.Karrenzzeit.GetDauerInMonaten() + " Monaten"));
					} else {
						bdiG2.AddDeleteZeile(7, 1);
					}
				} else {
					// For rider products the waiting period comes from BT_ArbeitskraftAbsicherung
					// and is present when years or months are above zero. The text from the helper
					// gets an n appended.
					BT_ArbeitskraftAbsicherung spnzeileBuz = _hvProd.GetHauptVersicherung() as BT_ArbeitskraftAbsicherung;
					if (spnzeileBuz != null && spnzeileBuz.Karenzzeit != null && ((spnzeileBuz.Karenzzeit.LaufzeitJahre ?? 0) > 0 || (spnzeileBuz.Karenzzeit.LaufzeitMonate ?? 0) > 0)) {
						bdiG2.VariablenListe.Add(new BT_DruckVarWert("Karenz", LiefereTextVariableBT000_BU_Z3(spnzeileBuz) + "n"));
					} else {
						bdiG2.AddDeleteZeile(7, 1);
					}
				}
				
				// The deferral end date is printed in parentheses only for bolStaUn when
				// PflegeRenteAufschubdauerEnde returns a value. Otherwise row 6 is removed.
				if (bolStaUn && PflegeRenteAufschubdauerEnde(_hvProd).HasValue) {
					bdiG2.VariablenListe.Add(new BT_DruckVarWert("Datum", "(" + PflegeRenteAufschubdauerEnde(_hvProd).Value.ToString("dd.MM.yyyy") + ")"));
				} else {
					bdiG2.AddDeleteZeile(6, 1);
				}
				bdiG2.AddDeleteZeile(0, 5);
				
				bdiG2.AddDeleteSpalte(1, 1);
				m_variantenListe.Add(bdiG2);
				
			} else if ((_hvProd.RRaRdJn(insuredPerson) || _hvProd.BJn(insuredPerson) || _hvProd.BpJn(insuredPerson) || _hvProd.HatUnfallBUZvsUR(insuredPerson) || (mitversicherterPerson != null && (_hvProd.RRaRdJn(mitversicherterPerson) || _hvProd.BJn(mitversicherterPerson) || _hvProd.BpJn(mitversicherterPerson) || _hvProd.HatUnfallBUZvsUR(mitversicherterPerson))))) {
				// GW_FBUZPR is added only when either person has one of the listed riders, the
				// product is neither bolFRVariante8 nor bolBuz, and TarifEndung with argument 4 is
				// below 2800. It is an alternative to GW_FIBU, never added alongside it.
				if (!bolFRVariante8 && !bolBuz && TarifEndung(_elProdHv, 4) < 2800) {
					bdiG2 = new BT_DruckInfoErweitert("GW_FBUZPR") { VariantenNrInReport = 2340, ZusatzInfo = BT_BausteinZusatzInfo.unverschieblich };
					bdiG2.TabellenKopf = bdiD1;
					bdiG2.FussBaustein = bdiD99;
					bdiG2.Abstand = BT_BausteinAbstand.Abstand2;
					m_variantenListe.Add(bdiG2);
				}
			}
			
			// GW_FBAV is added for bAV-related products (bolLgw, bolPKRent, V-tariffs, bolFRFond,
			// bolFRPensionskasse and bolFRHvpk), but not for Wertkonto products.
			if ((bolLgw || bolPKRent || _hvProd.IstVTarif() || bolFRFond || bolFRPensionskasse || bolFRHvpk) && !_elProdHv.IstWertkonto()) {
				bdiG2 = new BT_DruckInfoErweitert("GW_FBAV") { VariantenNrInReport = 2350, ZusatzInfo = BT_BausteinZusatzInfo.unverschieblich };
				bdiG2.TabellenKopf = bdiD1;
				bdiG2.FussBaustein = bdiD99;
				bdiG2.Abstand = BT_BausteinAbstand.Abstand2;
				m_variantenListe.Add(bdiG2);
			}
			
			// The Pensionsfonds note is the last block of the page and uses Standard spacing. It
			// is the counterpart of the GW_ENPFa table head.
			if (bolFRPensionsfonds) {
				bdiG2 = new BT_DruckInfoErweitert("GW_FNPFFR") { VariantenNrInReport = 2360, ZusatzInfo = BT_BausteinZusatzInfo.unverschieblich };
				bdiG2.TabellenKopf = bdiD1;
				bdiG2.FussBaustein = bdiD99;
				bdiG2.Abstand = BT_BausteinAbstand.Standard;
				m_variantenListe.Add(bdiG2);
			}
		}
		
	}
}
