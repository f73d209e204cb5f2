/*
 * Builds the print page on the balance-sheet effects of a pension commitment by appending print
 * descriptors to the shared m_variantenListe, whose order is the order of the page.
 * SeiteBilanzielleAuswirklungen calls one Anhaengen_Baustein method per building block. Each
 * method creates its own BT_PzuDruckHelper from TAA, asks it for flags, value series or a summary,
 * picks a variant name with its report number, fills print variables and appends the result. The
 * two chart blocks turn yearly value series into graphic line values with sparse axis labels. Dxx1
 * is called only from inside Dxx3, so it lands between the two Dxx3 parts.
 */
using System;
using System.Linq;
using System.Collections.Generic;



using SYRIVO.Net.Global;
using SYRIVO.Net.DM;
using SYRIVO.Net.DM.Zendelio.Leben;
using SYRIVO.Net.DM.Bipro.Leben;
using SYRIVO.Net.DM.Bipro.Datentypen;

using SYRIVO.Net.DM.Druck;

using SYRIVO.Net.BL.BavBasis;
using SYRIVO.Net.BL.BasisDruck;


namespace SYRIVO.Net.BL.BavDruck
{
	public partial class BT_BavDruck : BT_BavBasis
	{
		/// <summary>
		/// Seite "bilanzielle Auswirkungen" der Pensionszusage: die Logos, dann die Dxx-Bausteine
		/// in der Reihenfolge ihrer Variantennummern (Einleitung, Rückdeckung, Steuer- und
		/// Handelsbilanz, Hinweise). Jeder Baustein entscheidet selbst, ob und in welcher Variante
		/// er gedruckt wird; Dxx1 hängt Dxx3 an.
		/// </summary>
		void SeiteBilanzielleAuswirklungen()
		{
			// Without an elementary product nothing is appended, not even the logos. Later blocks
			// such as Dxx3 and Dxx8 call BavElementarProdukt() without a null check and rely on
			// this guard.
			if (BavElementarProdukt() == null)
				return;

			// Logos go into the list before any building block, so they come first on the page.
			AllgemeinDruckFormulare.AnhaengenLogos(BavProdukt(), ref m_variantenListe, Daten.Vermittler, false, false, false, false);

			// The call order below is the order of the entries in m_variantenListe.
			Anhaengen_Baustein_BT000_Dxx0();
			Anhaengen_Baustein_BT000_Dxx0a(BavProdukt());
			Anhaengen_Baustein_BT000_Dxx0b(BavProdukt());
			Anhaengen_Baustein_BT000_Dxx1a(BavProdukt());
			Anhaengen_Baustein_BT000_Dxx2(BavProdukt());
			Anhaengen_Baustein_BT000_Dxx2a(BavProdukt());
			Anhaengen_Baustein_BT000_Dxx3(BavProdukt());
			Anhaengen_Baustein_BT000_Dxx8();
			Anhaengen_Baustein_BT000_Dxx9(BavProdukt());
			Anhaengen_Baustein_BT000_Dxx10(BavProdukt());
			Anhaengen_Baustein_BT000_Dxx11(BavProdukt());
			Anhaengen_Baustein_BT000_Dxx12(BavProdukt());
		}

		// Der Versicherte hat keine bestehende Rückdeckungsversicherung
		void Anhaengen_Baustein_BT000_Dxx0( ) {

			// Exactly one of the two variants is always appended, depending on whether an existing
			// reinsurance is recorded for the balance sheet.
			if(new BT_PzuDruckHelper( this.TAA).BilanzBestehendeRdv) {
				BT_DruckInfo dxx0_2 = new BT_DruckInfo("Dxx0.2") { VariantenNrInReport = 2000 };
				m_variantenListe.Add(dxx0_2);
			}
			else {
				BT_DruckInfo dxx0_1 = new BT_DruckInfo("Dxx0.1") { VariantenNrInReport = 2001 };
				m_variantenListe.Add(dxx0_1);
			}

		}

		void Anhaengen_Baustein_BT000_Dxx0a(BT_Produkt _bavProdukt) {

			// Same choice as Dxx0: variant 2 when BilanzBestehendeRdv is set, variant 1 otherwise.
			if(new BT_PzuDruckHelper( this.TAA).BilanzBestehendeRdv) {
				BT_DruckInfo dxx0a_2 = new BT_DruckInfo("Dxx0a.2") { VariantenNrInReport = 2010 };
				m_variantenListe.Add(dxx0a_2);
			}
			else {
				BT_DruckInfo dxx0a_1 = new BT_DruckInfo("Dxx0a.1") { VariantenNrInReport = 2011 };
				m_variantenListe.Add(dxx0a_1);
			}

		}

		void Anhaengen_Baustein_BT000_Dxx0b(BT_Produkt _bavProdukt) {

			BT_DruckInfo _dxx0b;

			// Here the report numbers run the other way: variant .2 gets 2031 and variant .1 gets
			// 2030.
			if(new BT_PzuDruckHelper( this.TAA).BilanzBestehendeRdv) {
				_dxx0b = new BT_DruckInfo("Dxx0b.2") { VariantenNrInReport = 2031 };
			}
			else {
				_dxx0b = new BT_DruckInfo("Dxx0b.1") { VariantenNrInReport = 2030 };
			}
			m_variantenListe.Add(_dxx0b);

		}

		// RDV besteht
		void Anhaengen_Baustein_BT000_Dxx1(BT_Produkt _bavProdukt)
		{
			// Nothing is appended when BilanzBestehendeRdv is false; there is no fallback variant.
			if (new BT_PzuDruckHelper( this.TAA).BilanzBestehendeRdv)
			{
				BT_DruckInfo _dxx1 = new BT_DruckInfo("Dxx1.2") { VariantenNrInReport = 2050 };
				m_variantenListe.Add(_dxx1);
			}
		}

		// RDV besteht
		void Anhaengen_Baustein_BT000_Dxx1a(BT_Produkt _bavProdukt)
		{
			// Like Dxx1, this block is appended only when BilanzBestehendeRdv is set.
			if (new BT_PzuDruckHelper( this.TAA).BilanzBestehendeRdv)
			{
				BT_DruckInfo _dxx1a = new BT_DruckInfo("Dxx1a.2") { VariantenNrInReport = 2060 };
				m_variantenListe.Add(_dxx1a);
			}

		}

		void Anhaengen_Baustein_BT000_Dxx2(BT_Produkt _bavProdukt)
		{

			BT_DruckInfoGruppen dxx2 = new BT_DruckInfoGruppen("Dxx2") { VariantenNrInReport = 2100, Abstand = BT_BausteinAbstand.Bausteinabstand }; ;

			BT_DruckInfoGrafik gruppe11 = new BT_DruckInfoGrafik("EStGGrafik")
			{
				ZusatzInfo = BT_BausteinZusatzInfo.BildGrafik, 
				GrafikName = "EStGGrafik"
			};

			// The group is appended only when the series has at least one entry; a null or empty
			// series leaves the block off the page.
			var _steuerbilanz = new BT_PzuDruckHelper( this.TAA).WerteFuerSteuerbilanz();
			if (_steuerbilanz != null && _steuerbilanz.Count() > 0)
			{
				for (int i = 0; i < _steuerbilanz.Count(); i++)
				{
					var werteInJahr = _steuerbilanz[i];
					decimal _rueckstellung = werteInJahr.Rueckstellung;
					decimal _aktivwert = werteInJahr.Aktivwert;
					decimal _nettoaufwand = werteInJahr.Nettoaufwand;
					// Each index i becomes one chart point with three lines: provision, asset
					// value and net expense, in that order.
					gruppe11.AddListeLinieWerte(i, new List<decimal> { _rueckstellung, _aktivwert, _nettoaufwand });
					if (i == 0)
					{
						// Axis labels are written only at the first point, at every eighth index,
						// and at the last point when the series has at most 17 entries. All other
						// points get an empty label, so YText stays index-aligned with the values.
						// With 10 entries, i = 0, 8 and 9 are labelled; with 20 entries, i = 0, 8
						// and 16, and the last point stays blank.
						gruppe11.YText.Add(werteInJahr.Termin.ToString("MM.yyyy"));
					}
					else if (_steuerbilanz.Count() <= 17 && i == _steuerbilanz.Count() - 1)
					{
						gruppe11.YText.Add(werteInJahr.Termin.ToString("MM.yyyy"));
					}
					else if (i % 8 == 0)
					{
						gruppe11.YText.Add(werteInJahr.Termin.ToString("MM.yyyy"));
					}
					else
						gruppe11.YText.Add("");
				}

				dxx2.AddGruppeelemente(gruppe11);
				m_variantenListe.Add(dxx2);
			}

		}

		void Anhaengen_Baustein_BT000_Dxx2a(BT_Produkt _bavProdukt)
		{

			BT_DruckInfoGruppen dxx2a = new BT_DruckInfoGruppen("Dxx2a") { VariantenNrInReport = 2110, Abstand = BT_BausteinAbstand.Bausteinabstand }; ;

			BT_DruckInfoGrafik _gruppe11 = new BT_DruckInfoGrafik("HGBGrafik")
			{
				ZusatzInfo = BT_BausteinZusatzInfo.BildGrafik, 
				GrafikName = "HGBGrafik"
			};

			// Unlike Dxx2, the group is appended even when the series is null; the graphic then
			// holds no values or labels.
			var _handelsbilanz = new BT_PzuDruckHelper( this.TAA).WerteFuerHandelsbilanz();
			if (_handelsbilanz != null)
			{
				for (int i = 0; i < _handelsbilanz.Count(); i++)
				{
					var werteInJahr = _handelsbilanz[i];
					_gruppe11.AddListeLinieWerte(i, new List<decimal> { werteInJahr.Erfuellungsbetrag, werteInJahr.Zeitwert, werteInJahr.Pensionsrueckstellung });
					if (i == 0)
					{
						_gruppe11.YText.Add(werteInJahr.Termin.ToString("MM.yyyy"));
					}
					else if (_handelsbilanz.Count() <= 8 && i == _handelsbilanz.Count() - 1)
					{
						_gruppe11.YText.Add(werteInJahr.Termin.ToString("MM.yyyy"));
					}
					else if (i % 8 == 0)
					{
						_gruppe11.YText.Add(werteInJahr.Termin.ToString("MM.yyyy"));
					}
					else
						_gruppe11.YText.Add("");
				}
			}
			dxx2a.AddGruppeelemente(_gruppe11);
			m_variantenListe.Add(dxx2a);

		}

		void Anhaengen_Baustein_BT000_Dxx3(BT_Produkt _bavProdukt)
		{
			// For an immediately starting annuity neither part of Dxx3 nor the nested Dxx1 is
			// appended.
			if (this.BavElementarProdukt().IstSofortbeginnendeRente())
			{
				return;
			}
			BT_DruckInfo dxx3_a = new BT_DruckInfo("Dxx3_a") { VariantenNrInReport = 2130, Abstand = BT_BausteinAbstand.Bausteinabstand };
			var _pzuHelper = new BT_PzuDruckHelper( this.TAA);
			var serien = _pzuHelper.BerechneZusammenfassung();
			var _handelsbilanz = _pzuHelper.WerteFuerSteuerbilanz();
			if (serien != null)
			{
				// Amounts use N2 formatting plus " EUR", and null values print as zero. For
				// example, 1234.5 under a German culture gives "1.234,50 EUR".
				dxx3_a.VariablenListe.Add(new BT_DruckVarWert("PRueck", (serien.Pensionsrueckstellung ?? 0M).ToString("N2") + " EUR"));
				dxx3_a.VariablenListe.Add(new BT_DruckVarWert("BSumme", serien.BeitragssummeUndNebenkosten.ToString("N2") + " EUR"));
				dxx3_a.VariablenListe.Add(new BT_DruckVarWert("Aktiv", (serien.Aktivwert ?? 0M).ToString("N2") + " EUR"));
				dxx3_a.VariablenListe.Add(new BT_DruckVarWert("SumMinderung", serien.SummeGewinnminderung.ToString("N2") + " EUR"));
				dxx3_a.VariablenListe.Add(new BT_DruckVarWert("Ablauf", (serien.Ablaufleistung ?? 0M).ToString("N2") + " EUR"));
				dxx3_a.VariablenListe.Add(new BT_DruckVarWert("SteuerSpar", (serien.SteuerSpar ?? 0M).ToString("N2") + " EUR"));
				dxx3_a.VariablenListe.Add(new BT_DruckVarWert("Gewinn", serien.LiquiditaetGewinn.ToString("N2") + " EUR"));
			}
			else
			{
				// If the summary cannot be computed, all seven placeholders show the same error
				// text, so the block still prints.
				dxx3_a.VariablenListe.Add(new BT_DruckVarWert("PRueck", "<Fehler: BerechneZusammenfassung>"));
				dxx3_a.VariablenListe.Add(new BT_DruckVarWert("BSumme", "<Fehler: BerechneZusammenfassung>"));
				dxx3_a.VariablenListe.Add(new BT_DruckVarWert("Aktiv", "<Fehler: BerechneZusammenfassung>"));
				dxx3_a.VariablenListe.Add(new BT_DruckVarWert("SumMinderung", "<Fehler: BerechneZusammenfassung>"));
				dxx3_a.VariablenListe.Add(new BT_DruckVarWert("Ablauf", "<Fehler: BerechneZusammenfassung>"));
				dxx3_a.VariablenListe.Add(new BT_DruckVarWert("SteuerSpar", "<Fehler: BerechneZusammenfassung>"));
				dxx3_a.VariablenListe.Add(new BT_DruckVarWert("Gewinn", "<Fehler: BerechneZusammenfassung>"));
			}
			// A missing employer tax rate prints as 0,00 % rather than an error.
			dxx3_a.VariablenListe.Add(new BT_DruckVarWert("Proz", (_pzuHelper.SteuersatzAg ?? 0).ToString("N2") + " %"));

			dxx3_a.VariablenListe.Add(new BT_DruckVarWert("Ueberschuss", Ueberschusstext(BavProdukt())));


			// A missing start or age prints an error text; a missing LaufzeitJahre prints 0.
			if (_bavProdukt.BAV.Zusage.AltersleistungsBeginn != null && _bavProdukt.BAV.Zusage.AltersleistungsBeginn.Alter != null)
			{
				dxx3_a.VariablenListe.Add(new BT_DruckVarWert("PensionsAlter", (_bavProdukt.BAV.Zusage.AltersleistungsBeginn.Alter.LaufzeitJahre ?? 0).ToString()));
			}
			else
			{
				dxx3_a.VariablenListe.Add(new BT_DruckVarWert("PensionsAlter", "Fehler: <Pensionsalter>"));
			}
			m_variantenListe.Add(dxx3_a);

			// Dxx1 is placed here so that, when it applies, it appears after Dxx3_a and before
			// Dxx3_b.
			Anhaengen_Baustein_BT000_Dxx1(BavProdukt());
			BT_DruckInfo dxx3_b = new BT_DruckInfo("Dxx3_b") { VariantenNrInReport = 2131, Abstand = BT_BausteinAbstand.Bausteinabstand };
			m_variantenListe.Add(dxx3_b);
		}

		void Anhaengen_Baustein_BT000_Dxx8()
		{
			var pzuHelper = new BT_PzuDruckHelper(this.TAA);
			BT_DruckInfo bausteinInfo = null;

			// The branch order sets the priority. Dxx8.2 requires all three conditions, then the
			// no-benefit-case notice is checked, and Dxx8.3 drops the annuity-tariff condition. A
			// case that meets both the Dxx8.4 and the Dxx8.3 conditions therefore gets Dxx8.4. If
			// no branch matches, no Dxx8 block is printed.
			if (BavProdukt().BAV.WeitereZusageform == BT_ST_WeitereZusageform.keine && pzuHelper.IstBeherrschenderGgf() && BavElementarProdukt().IstRententarif()) {
				bausteinInfo = new BT_DruckInfo("Dxx8.2") { VariantenNrInReport = 2140, Abstand = BT_BausteinAbstand.fixerAbstand };
			}
			else if (pzuHelper.HinweisKeinVersorgungsfallAnzeigen()) {
				bausteinInfo = new BT_DruckInfo("Dxx8.4") { VariantenNrInReport = 2142, Abstand = BT_BausteinAbstand.fixerAbstand };
			}
			else if (BavProdukt().BAV.WeitereZusageform == BT_ST_WeitereZusageform.keine && pzuHelper.IstBeherrschenderGgf()) {
				bausteinInfo = new BT_DruckInfo("Dxx8.3") { VariantenNrInReport = 2141, Abstand = BT_BausteinAbstand.fixerAbstand };
			}

			if (bausteinInfo != null) {
				m_variantenListe.Add(bausteinInfo);
			}
		}

		void Anhaengen_Baustein_BT000_Dxx9(BT_Produkt _prod, bool _anhaengen = false)
		{
			BT_DruckInfo dxx9;
			// The variant depends only on whether the main insurance is a concept tariff; both
			// variants carry the same surplus text.
			if (_prod.GetHauptVersicherung().IstKonzeptTarif())
			{
				dxx9 = new BT_DruckInfo("Dxx9.1") { VariantenNrInReport = 2150, Abstand = BT_BausteinAbstand.KeinAbstand };
			}
			else
			{
				dxx9 = new BT_DruckInfo("Dxx9.2") { VariantenNrInReport = 2151, Abstand = BT_BausteinAbstand.KeinAbstand };
			}
			// AnGruppeAnhaengen takes the optional flag, which stays false for the call on this
			// page.
			dxx9.AnGruppeAnhaengen = _anhaengen;
			dxx9.VariablenListe.Add(new BT_DruckVarWert("Ueberschuss", Ueberschusstext(_prod)));
			m_variantenListe.Add(dxx9);
		}

		void Anhaengen_Baustein_BT000_Dxx10(BT_Produkt _prod, bool _anhaengen = false)
		{
			// Only variant .2 exists here; it is appended unconditionally with the surplus text.
			BT_DruckInfo dxx10 = new BT_DruckInfo("Dxx10.2") { VariantenNrInReport = 2161, Abstand = BT_BausteinAbstand.KeinAbstand };
			dxx10.AnGruppeAnhaengen = _anhaengen;
			dxx10.VariablenListe.Add(new BT_DruckVarWert("Ueberschuss", Ueberschusstext(_prod)));
			m_variantenListe.Add(dxx10);
		}

		void Anhaengen_Baustein_BT000_Dxx11(BT_Produkt _prod, bool _anhaengen = false)
		{

			var datPers = this.VersichertePerson;

			// Bei einmaliger Auszahlung entfällt der Baustein
			var besVsgAvBav = _prod.BAV.Zusage.GetVersorgung<BT_AltersVersorgung>(false);
			var besVsgHvBav = _prod.BAV.Zusage.GetVersorgung<BT_WitwenVersorgung>(false);
			// The old-age provision decides when it exists. The survivor provision's payment mode
			// is checked only when there is no old-age provision.
			if ((besVsgAvBav != null && besVsgAvBav.Auszahlungsweise == BT_ST_Zahlungsweise.Einmalig_6) || (besVsgAvBav == null && besVsgHvBav != null && besVsgHvBav.Auszahlungsweise == BT_ST_Zahlungsweise.Einmalig_6))
				return;

			// PRODUKT IST AV ODER HINTERBLIEBENENLEISTUNG



			BT_DruckInfo dxx11;
			// Retirees get variant .3 (2171), everyone else variant .1 (2170).
			if (_vp.HatStatusRentner())
			{
				dxx11 = new BT_DruckInfo("Dxx11.3") { VariantenNrInReport = 2171, Abstand = BT_BausteinAbstand.KeinAbstand };
			}
			else
			{
				dxx11 = new BT_DruckInfo("Dxx11.1") { VariantenNrInReport = 2170, Abstand = BT_BausteinAbstand.KeinAbstand };
			}
			dxx11.AnGruppeAnhaengen = _anhaengen;
			// Pensionsalter <- Sofortrente startet im Leistungsbausstein
			if (_prod.BAV.Zusage.AltersleistungsBeginn != null && _prod.BAV.Zusage.AltersleistungsBeginn.Alter != null)
			{
				// LaufzeitJahre is printed as the pension age, with 0 when it is null.
				dxx11.VariablenListe.Add(new BT_DruckVarWert("PensAlter", (_prod.BAV.Zusage.AltersleistungsBeginn.Alter.LaufzeitJahre??0).ToString()));
			}
			else
			{
				dxx11.VariablenListe.Add(new BT_DruckVarWert("PensAlter", "Fehler: <Pensionsalter>"));
			}
			m_variantenListe.Add(dxx11);
		}

		void Anhaengen_Baustein_BT000_Dxx12(BT_Produkt _prod, bool _anhaengen = false)
		{

			var datPers = this.VersichertePerson;
			// The block is skipped for retirees; when there is no insured person, it is still
			// appended.
			if (datPers != null && datPers.HatStatusRentner())
			{
				return;
			}
			BT_DruckInfo dxx12 = new BT_DruckInfo("Dxx12.1") { VariantenNrInReport = 2180, Abstand = BT_BausteinAbstand.KeinAbstand };
			dxx12.AnGruppeAnhaengen = _anhaengen;
			//Pensionsalter
			// Pensionsalter <- Sofortrente startet im Leistungsbausstein
			if (_prod.BAV.Zusage.AltersleistungsBeginn != null && _prod.BAV.Zusage.AltersleistungsBeginn.Alter != null)
			{
				dxx12.VariablenListe.Add(new BT_DruckVarWert("PensAlter", (_prod.BAV.Zusage.AltersleistungsBeginn.Alter.LaufzeitJahre ?? 0).ToString()));
			}
			else
			{
				dxx12.VariablenListe.Add(new BT_DruckVarWert("PensAlter", "Fehler: <Pensionsalter>"));
			}

			// Besides the pension age, this block carries the BT000_Z37 text for the product.
			dxx12.VariablenListe.Add(new BT_DruckVarWert("BT000_Z37", LiefereVariableBT000_Z37(BavProdukt())));
			m_variantenListe.Add(dxx12);
		}

		string LiefereRoemischeZiffer(int _roemisch)
		{

			// Maps 1 to 5 to Roman numerals with a trailing period. Any other value, including 0
			// and negatives, yields an empty string.
			switch (_roemisch)
			{
				case 1:
					return "I.";
				case 2:
					return "II.";
				case 3:
					return "III.";
				case 4:
					return "IV.";
				case 5:
					return "V.";
				default:
					return "";
			}
		}


	}
}
