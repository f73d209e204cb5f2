/*
 * Builds the model-calculation section of a life-insurance print document by appending configured
 * print blocks to the shared list m_variantenListe. Tariff flags are read from _elProdHv and
 * _hvProd, and values are looked up in _hvProd.Verlauf. Each block gets a report name, a variant
 * number, spacing, logo info, named text variables and queued row or column deletions before it is
 * appended. The order is: header, explanation text, value tables, footer. When AbrufphaseJn is
 * true, the rent and capital tables are produced twice, once for the start of the Abrufphase and
 * once for its end. Otherwise they are produced once, for the Ablauf date.
 */
using System.Linq;
using System;
using System.Collections.Generic;
using SYRIVO.Net.BL.LebenBasis;
using SYRIVO.Net.DM;
using SYRIVO.Net.DM.Druck;
using SYRIVO.Net.DM.Zendelio.Leben;
using SYRIVO.Net.DM.Bipro.Datentypen;
using SYRIVO.Net.DM.Bipro.Tarifierung;
using SYRIVO.Net.DM.Bipro.Leben;
using SYRIVO.Net.BL.BasisDruck;

namespace SYRIVO.Net.BL.LebenDruck
{
	public partial class BT_LebenDruck : BT_LebenBasis
	{
		/// <summary>
		/// Fills m_variantenListe in the order the blocks should appear. A few flags are computed
		/// once at the top and reused by every later block, so changing them changes every block.
		/// The method returns nothing and reports missing values only as the literal text
		/// "&lt;Fehler: Kein Wert&gt;" inside the affected table cell.
		/// </summary>
		public void seiteModellrechnung()
		{
			// Both values come from the same helper with different second arguments and are
			// nullable. When either is null, every comparison with a literal below is false, and
			// the default branch is chosen. For example, a null iTarifEndung gives the
			// single-person "VP" text.
			int? iTarifEndung = TarifEndung(_elProdHv, 2);
			// Compared later with 4 and 5 to pick the quarterly wording and the Schlussüberschuss
			// sentence, and only when the main product is a capitalisation tariff.
			int? iSelektierteUeberschussvereinbarung = TarifEndung(_elProdHv, 1);
			// True only for the Einmalig_6 payment mode. This single flag switches wording and row
			// deletions in the explanation block and in every table block, so a new payment mode
			// that should count as premium-free must be added here.
			bool bBeitragsfrei = false;
			if (_elProdHv.GetZahlweise() == BT_ST_Zahlungsweise.Einmalig_6)
				bBeitragsfrei = true;
			BT_DruckInfo DruckTemp;
			BT_DruckInfoErweitert DruckTempErw;
            bool bMitKapTxt;

			#region Anhaengen von LOGOs
			//Einfügen des Kopfreports
			DruckTempErw = new BT_DruckInfoErweitert("AV_KopfUm");
			DruckTempErw.VariantenNrInReport = 11;
			DruckTempErw.Abstand = BT_BausteinAbstand.Standard;
			DruckTempErw.ElmevexName = "BT_Leben_VVG.elmevex";
			DruckTempErw.ZusatzInfo = BT_BausteinZusatzInfo.MitLogos;
			DruckTempErw.SeitenzaehlerAusgeben = true;
			DruckTempErw.VariablenListe.Add(new BT_DruckVarWert("Angebot","Vertragsspezifische Informationen"));
            DruckTempErw.VariablenListe.Add(new BT_DruckVarWert("Tarifstring", Tarifstring(_hvProd)));
			DruckTempErw.VariablenListe.Add(new BT_DruckVarWert("Nachname",""));
			
			//Anhaengen der Dokumentencenter-Logos an die Druckdatei falls sie noch nicht darin enthalten sind.
            AllgemeinDruckFormulare.AnhaengenLogos(_hvProd, ref m_variantenListe, Daten.Vermittler, false, false, true, false);
			#endregion

			#region Kopfreport
			//Einfügen des Kopfreports
			DruckTemp = new BT_DruckInfo("AV_Kopf");
			// First header block, a plain BT_DruckInfo with fixed offer text and an empty surname.
			// AnhaengenLogos has already run on m_variantenListe, so anything it appended comes
			// before this block.
			DruckTemp.VariantenNrInReport = 10;
			DruckTemp.Abstand = BT_BausteinAbstand.Standard;
			DruckTemp.ElmevexName = "BT_Leben_VVG.elmevex";
            DruckTemp.VariablenListe.Add(new BT_DruckVarWert("Angebot", "Vertragsspezifische Informationen"));
			DruckTemp.VariablenListe.Add(new BT_DruckVarWert("Nachname", ""));
			m_variantenListe.Add(DruckTemp);

			//Einfügen des Kopfreports
			DruckTempErw = new BT_DruckInfoErweitert("AV_Kopf");
			// Second header block with the same report name and variant number, but extended. It
			// puts the tariff string into "Angebot", uses no spacing, and sets its own font size,
			// so it follows the first header directly.
			DruckTempErw.VariantenNrInReport = 10;
			DruckTempErw.Abstand = BT_BausteinAbstand.KeinAbstand;
			DruckTempErw.ZusatzInfo = BT_BausteinZusatzInfo.MitLogos;
            DruckTempErw.VariablenListe.Add(new BT_DruckVarWert("Angebot", Tarifstring(_hvProd)));
			DruckTempErw.VariablenListe.Add(new BT_DruckVarWert("Nachname", ""));
			// Schriftgroesse applies only together with SchriftsetzenJa; both are set here for
			// this block only.
			DruckTempErw.SchriftsetzenJa = true;
			DruckTempErw.Schriftgroesse = 10;
            m_variantenListe.Add(DruckTempErw);
			#endregion

            // Shared flag for the explanation block and both capital tables. With false, those
            // blocks take their non-KapTxt deletion paths; setting it to true switches all three
            // at once.
            bMitKapTxt = false;

			#region Erläuterungs-Text
			//Einfügen des Erläuterungs-Textes
			DruckTempErw = new BT_DruckInfoErweitert("Mod_Ueb");
			// Explanation block. All of its variables are filled first, then the row deletions are
			// queued, and only then is it appended. Adding a variable after the Add call would
			// depend on the list holding a reference rather than a copy.
			DruckTempErw.VariantenNrInReport = 5000;
			DruckTempErw.ZusatzInfo = BT_BausteinZusatzInfo.MitLogos;
			//schmale erste Spalte weglassen
			DruckTempErw.AddDeleteSpalte(1, 1);
            // Quarterly wording only when both conditions hold. For example, a capitalisation
            // tariff with selection 4 still prints "von Jahr zu Jahr".
            if ((_hvProd.IstKapitalisierungsTarif()) && (iSelektierteUeberschussvereinbarung == 5))
            {
                DruckTempErw.VariablenListe.Add(new BT_DruckVarWert("vonJahrzuJahr", "quartalsweise"));
            }
            else
                DruckTempErw.VariablenListe.Add(new BT_DruckVarWert("vonJahrzuJahr", "von Jahr zu Jahr"));
            // Dax rent is tested before the concept tariff, so a product that reports both gets
            // the profit-participation sentence. Any other product gets an empty KapTxt, and the
            // variable is still defined.
            if (_elProdHv.IstDaxRente())
            {
                DruckTempErw.VariablenListe.Add(new BT_DruckVarWert("KapTxt", "Allerdings berücksichtigen die gesetzlichen Vorgaben nicht die spezielle Überschussbeteiligung des von Ihnen gewählten Tarifs."));
            }
            else if (_elProdHv.IstKonzeptTarif())
            {
                DruckTempErw.VariablenListe.Add(new BT_DruckVarWert("KapTxt", "Allerdings berücksichtigen die gesetzlichen Vorgaben nicht die spezielle Kapitalanlage des von Ihnen gewählten Tarifs."));
            }
            else
                DruckTempErw.VariablenListe.Add(new BT_DruckVarWert("KapTxt", ""));
            // The && binds inside each bracket, so this is (single premium and not capitalisation)
            // or (rent tariff and not NCR). Example: a regular-premium rent tariff that is not NCR
            // gets "laufender Überschussanteil". A regular-premium endowment gets
            // "Zinsüberschussanteil".
            if ((bBeitragsfrei && (!_hvProd.IstKapitalisierungsTarif())) || (_elProdHv.IstRententarif() && (!_elProdHv.IstNCR())))
            {
                //Beiträge beitragsfrei
                DruckTempErw.VariablenListe.Add(new BT_DruckVarWert("ZUebTxt", "laufender Überschussanteil"));
                DruckTempErw.VariablenListe.Add(new BT_DruckVarWert("ZUebTxt2", "laufenden Überschusses"));
            }
            else
            {
                DruckTempErw.VariablenListe.Add(new BT_DruckVarWert("ZUebTxt", "Zinsüberschussanteil"));
                DruckTempErw.VariablenListe.Add(new BT_DruckVarWert("ZUebTxt2", "Zinsüberschusses"));
            }
            // Built in pieces, ending with the fixed valuation-reserve sentence. Example:
            // non-capitalisation, regular premium, no Invest-Bonus gives the declared-rates
            // sentence plus the reserve sentence. A capitalisation tariff with selection 1 gives
            // only the reserve sentence.
            string strText = "";
            // This uses _hvProd.IstKapitalisierungsTarif, whereas the row deletions further down
            // use _elProdHv.IstKapitalisierungstarif. These are two objects and two methods, so
            // they are not interchangeable.
            if (!_hvProd.IstKapitalisierungsTarif())
            {
                if (!bBeitragsfrei)
                    strText = "Die Überschussarten, die nicht direkt von der Gesamtverzinsung abhängen, werden mit den deklarierten Sätzen angesetzt. ";
				// Uses += so that, for regular premiums, the Invest-Bonus sentence follows the
				// declared-rates sentence. For single premiums it starts the text.
				if (_elProdHv.HatInvestBonus())
					strText += "Bei der Überschussverwendung Invest-Bonus sind wir von einer Wertsteigerung der Investmentanlage in Höhe des jeweiligen Gesamtzinssatzes ausgegangen. Die gesetzlichen Vorgaben für diese Modellrechnung berücksichtigen allerdings nicht die besondere Situation einer Investmentanlage der Überschüsse. ";
            }
            else if (_hvProd.IstKapitalisierungsTarif())
                if ((iSelektierteUeberschussvereinbarung == 4) || (iSelektierteUeberschussvereinbarung == 5))
                    strText += "Der Schlussüberschuss ist mit dem deklarierten Satz angesetzt. ";
			// Appended in every branch, so UebTxt2 is never empty.
			strText += "Eine Beteiligung an den Bewertungsreserven ist in den Werten nicht berücksichtigt.";
			DruckTempErw.VariablenListe.Add(new BT_DruckVarWert("UebTxt2", strText));
			// Who must survive depends on the tariff ending only for IstN products: 5 means two
			// insured persons, 7 means provider and child, anything else means one person. Outside
			// IstN, a survivor's pension alone selects the two-person text.
			if (_elProdHv.IstN())
            {
                if (iTarifEndung == 5)
                    DruckTempErw.VariablenListe.Add(new BT_DruckVarWert("VP", "beide versicherte Personen den genannten Termin erleben."));
                else if (iTarifEndung == 7)
                    DruckTempErw.VariablenListe.Add(new BT_DruckVarWert("VP", "sowohl der versicherte Versorger als auch das mitversicherte Kind den genannten Termin erleben."));
                else
                    DruckTempErw.VariablenListe.Add(new BT_DruckVarWert("VP", "die versicherte Person den genannten Termin erlebt."));
            }
			else if (_elProdHv.HatHinterbliebenenrente())
				DruckTempErw.VariablenListe.Add(new BT_DruckVarWert("VP", "beide versicherte Personen den genannten Termin erleben."));
			else
				DruckTempErw.VariablenListe.Add(new BT_DruckVarWert("VP", "die versicherte Person den genannten Termin erlebt."));

			// UebTxt is always set, to the Invest-Bonus risk sentence or to an empty string, so
			// the template always finds the variable.
			if (_elProdHv.HatInvestBonus())
				DruckTempErw.VariablenListe.Add(new BT_DruckVarWert("UebTxt", "Bei der Überschussverwendung Invest-Bonus hängen die Leistungen aus der Überschussbeteiligung zusätzlich von der Wertsteigerung der Investmentanlage ab, die starken Schwankungen unterliegt."));
			else
				DruckTempErw.VariablenListe.Add(new BT_DruckVarWert("UebTxt", ""));

			// Reset because strText still holds UebTxt2. ZVSTxt stays empty when there are no
			// supplementary insurances.
			strText = "";
            if (_hvProd.GetZusatzVersicherungen().Count() > 0)
            {
				// The first matching case wins: Dax rent, then regular premium with usage code
				// 'E', then single premium. A regular-premium contract with a different code
				// matches none of them. For a non-concept tariff, ZVSTxt is then only the reserve
				// sentence with a leading space.
				if (_hvProd.IstDaxRente())
					strText = "Überschussanteile der eingeschlossenen Zusatztarife werden mit den deklarierten Sätzen und einer Verzinsung in Höhe des jeweiligen angenommenen Zinssatzes angesetzt.";
				else if (!bBeitragsfrei && UeberschussVerwendungVorLeistungZvsKurz(_hvProd) == 'E')
					strText = "Überschussanteile der eingeschlossenen Zusatztarife werden mit den deklarierten Sätzen und einer Verzinsung in Höhe des jeweiligen angenommenen Wertsteigerungssatzes angesetzt.";
				else if (bBeitragsfrei)
					strText = "Die Überschussbeteiligung bei den eingeschlossenen Zusatztarifen wird so angesetzt, dass sich einschließlich des garantierten Rechnungszinses eine Gesamtverzinsung in Höhe des jeweiligen angenommenen Wertsteigerungssatzes ergibt.";
                // The reserve sentence starts with a space so it can follow one of the sentences
                // above. It is skipped for concept tariffs even when supplementary insurances
                // exist.
                if (!_elProdHv.IstKonzeptTarif())
                    strText += " Eine Beteiligung an den Bewertungsreserven ist in den Werten nicht berücksichtigt.";
            }
			DruckTempErw.VariablenListe.Add(new BT_DruckVarWert("ZVSTxt", strText));
            // The supplementary-insurance count is queried again here, so ZVSTxt and "ebenso"
            // always agree on whether supplementary insurances exist.
            if (_hvProd.GetZusatzVersicherungen().Count() > 0)
				DruckTempErw.VariablenListe.Add(new BT_DruckVarWert("ebenso", "ebenso Überschussanteile aus den eingeschlossenen Zusatztarifen und"));
			else
				DruckTempErw.VariablenListe.Add(new BT_DruckVarWert("ebenso", "ebenso"));

			// Each fragment starts with a space and is appended. Example: a dynamic,
			// regular-premium basic-pension rent tariff (not Dax) gives " Sie gelten nur für die
			// bei Abschluss versicherte Rente. Zuzahlungen sind nicht berücksichtigt." Without
			// dynamics and the other flags, Summe is empty.
			strText = "";
			if (_elProdHv.HatDynamik())
				if (_elProdHv.IstDaxRente())
					strText += " Sie gelten nur für die bei Abschluss versicherten Leistungen.";
				else if (_elProdHv.IstRententarif())
					strText += " Sie gelten nur für die bei Abschluss versicherte Rente.";
				else
					strText += " Sie gelten nur für die bei Abschluss versicherte Summe.";
			// The subsidised pension takes precedence. The basic-pension note is added only for
			// regular premiums, because a single premium has no further payments to mention.
			if (_elProdHv.IstZulagenRente())
				strText += " Zulagen und Sonderzahlungen sind nicht berücksichtigt.";
			else if (_elProdHv.IstBasisRente() && !bBeitragsfrei)
					strText += " Zuzahlungen sind nicht berücksichtigt.";
            // Independent of the checks above, so the deduction notice can be the only text in
            // Summe.
            if (_elProdHv.HatBeitragsabzug())
            {
                strText += " – Bitte beachten Sie, dass bei Ihrem Vertrag ein Abzug der Überschüsse vom Beitrag vereinbart ist.";
            }
			// The "AbtrProz" variable added next is always empty.
			DruckTempErw.VariablenListe.Add(new BT_DruckVarWert("Summe", strText));

			//Hinweis für % GRS
			DruckTempErw.VariablenListe.Add(new BT_DruckVarWert("AbtrProz", ""));

			//Werte für Rentensteigerung

			if ((_elProdHv.HatGarantierteRentensteigerung()))
			{
				// Only the first returned object and its first guaranteed increase are used, and
				// the value is formatted with "N1" (one decimal, culture separators).
				List<BT_VersicherungssummeOderLeistung> dynL = _elProdHv.GetVersicherungssummeOderLeistungObjekte(BT_EnumVersicherungssummeOderLeistungBasis.GarantierteRente);
				// When the list is null, the first object has no increases, or the first increase
				// has no value, "keine" is printed instead of a percentage.
				if (dynL != null && dynL[0].GarantierteErhoehung.Count > 0 && dynL[0].GarantierteErhoehung[0].Wert != null)
					DruckTempErw.VariablenListe.Add(new BT_DruckVarWert("RProz", dynL[0].GarantierteErhoehung[0].Wert.Value.ToString("N1")));
				else
				{
					DruckTempErw.VariablenListe.Add(new BT_DruckVarWert("RProz", "keine"));
				}
			}
			else
			{
				// Without a guaranteed rent increase, no RProz variable is set, and row 12 is
				// queued for deletion instead.
				DruckTempErw.AddDeleteZeile(12, 1);				
			}

			// All deletion calls in this block run from higher to lower row indices; new calls
			// should be placed to keep that order.
			DruckTempErw.AddDeleteZeile(11, 1); //geht immer - zum Schluss aus Platzgruenden loeschen

			// Example with bMitKapTxt false: a regular-premium Dax rent that is not a
			// capitalisation tariff queues (11,1), (9,2), (2,4). A regular-premium concept tariff
			// queues (11,1), (9,2), (6,2), (2,2).
			if (bMitKapTxt)
				DruckTempErw.AddDeleteZeile(2, 7); //7 Zeilen
			else
			{
				DruckTempErw.AddDeleteZeile(9, 2); //2 Zeilen
				// Precedence makes this capitalisation tariff or (single premium and basic
				// pension). A regular-premium basic pension keeps row 7.
				if (_elProdHv.IstKapitalisierungstarif() || bBeitragsfrei && _elProdHv.IstBasisRente())
					DruckTempErw.AddDeleteZeile(7, 1); //1 Zeile
				// Dax rent deletes four rows from index 2. Otherwise two rows at 6 are always
				// removed, and the concept check chooses between removing rows 2–3 or rows 4–5.
				if (_elProdHv.IstDaxRente())
					DruckTempErw.AddDeleteZeile(2, 4); //4 Zeilen
				else
				{
					DruckTempErw.AddDeleteZeile(6, 2); //2 Zeilen
					if (_elProdHv.IstKonzeptTarif())
						DruckTempErw.AddDeleteZeile(2, 2); //2 Zeilen
					else
						DruckTempErw.AddDeleteZeile(4, 2); //2 Zeilen
				}
			}

            // Appended only after all deletions are queued; see the note on the explanation block.
            m_variantenListe.Add(DruckTempErw);
			#endregion

			#region Modellrechnung für Renten
			//Modellrechnung für Renten
			if (AbrufphaseJn(_elProdHv))
			{
				// This table and the capital table below are built only when AbrufphaseJn is true
				// and use the start of the Abrufphase. The blocks after this if are built in every
				// case and use its end or the Ablauf date.
				if (_elProdHv.IstRententarif())
				{
					// Same report name and variant number as the end-of-phase rent table further
					// down; only the Datum text and the Verlauf ArtIDs differ.
					DruckTempErw = new BT_DruckInfoErweitert("Mod_TabR");
					DruckTempErw.VariantenNrInReport = 5010;
                    DruckTempErw.ZusatzInfo = BT_BausteinZusatzInfo.MitLogos;
                    DruckTempErw.Abstand = BT_BausteinAbstand.Leicht;
					DruckTempErw.VariablenListe.Add(new BT_DruckVarWert("EUR", "EUR"));
					// In this start table the footnote marker appears only for a Dax rent with
					// supplementary insurances. The end tables also show it for concept tariffs.
					if (_elProdHv.IstDaxRente() && _hvProd.GetZusatzVersicherungen().Count() > 0)
						DruckTempErw.VariablenListe.Add(new BT_DruckVarWert("Stern1", "*)"));
					else
						DruckTempErw.VariablenListe.Add(new BT_DruckVarWert("Stern1", ""));
					if (_elProdHv.IstKonzeptTarif())
						DruckTempErw.VariablenListe.Add(new BT_DruckVarWert("GZTxt", "Wertsteigerungssatz"));
					else
						DruckTempErw.VariablenListe.Add(new BT_DruckVarWert("GZTxt", "Gesamtzinssatz"));

					// A survivor's pension adds "für die hauptversicherte Person" to the column
					// caption. BeginnAbrufphaseText supplies the date text.
					if (_elProdHv.HatHinterbliebenenrente())
						DruckTempErw.VariablenListe.Add(new BT_DruckVarWert("Datum", "Monatliche Rente für die hauptversicherte Person" + "\n" + "ab dem " + BeginnAbrufphaseText(_elProdHv)+" (Beginn der Abrufphase)"));
					else
						DruckTempErw.VariablenListe.Add(new BT_DruckVarWert("Datum", "Monatliche Rente" + "\n" + "ab dem " + BeginnAbrufphaseText(_elProdHv) + " (Beginn der Abrufphase)"));

					// One interest rate per scenario. The digit in Zins1..3 matches the digit in
					// Wert1x..3x and the UeberschussSatzTyp values 0..2 used below.
					DruckTempErw.VariablenListe.Add(new BT_DruckVarWert("Zins1", gesamtverzinsungAllg(_hvProd, BT_EnumLeistungsArtVerlaufEintragErweitert.RenteGesamtZumVertragsende_229, BT_ST_Szenario.Negativ)));
					DruckTempErw.VariablenListe.Add(new BT_DruckVarWert("Zins2", gesamtverzinsungAllg(_hvProd, BT_EnumLeistungsArtVerlaufEintragErweitert.RenteGesamtZumVertragsende_229, BT_ST_Szenario.Mittel)));
					DruckTempErw.VariablenListe.Add(new BT_DruckVarWert("Zins3", gesamtverzinsungAllg(_hvProd, BT_EnumLeistungsArtVerlaufEintragErweitert.RenteGesamtZumVertragsende_229, BT_ST_Szenario.Positiv)));

					// Only the first Verlauf with this ArtID and only its first entry count. A
					// null Betrag prints as 0 in "N2" format. A missing Verlauf or an empty entry
					// list prints the error text instead.
					BT_Verlauf ver = _hvProd.Verlauf.FirstOrDefault(p => p.ArtID == BT_EnumLeistungsArtVerlaufEintragErweitert.RenteGarantiertZumBeginn_220);
					if (ver != null && ver.Verlaufseintrag.Count() > 0)
					{
						DruckTempErw.VariablenListe.Add(new BT_DruckVarWert("Wert1a", (ver.Verlaufseintrag[0].Betrag ?? 0).ToString("N2")));
					}
					else
						DruckTempErw.VariablenListe.Add(new BT_DruckVarWert("Wert1a", "<Fehler: Kein Wert>"));

					// The same guaranteed-rent lookup is repeated, so all three scenario columns
					// show one and the same guaranteed value.
					ver = _hvProd.Verlauf.FirstOrDefault(p => p.ArtID == BT_EnumLeistungsArtVerlaufEintragErweitert.RenteGarantiertZumBeginn_220);
					if (ver != null && ver.Verlaufseintrag.Count() > 0)
						DruckTempErw.VariablenListe.Add(new BT_DruckVarWert("Wert2a", (ver.Verlaufseintrag[0].Betrag ?? 0).ToString("N2")));
					else
						DruckTempErw.VariablenListe.Add(new BT_DruckVarWert("Wert2a", "<Fehler: Kein Wert>"));
					
					ver = _hvProd.Verlauf.FirstOrDefault(p => p.ArtID == BT_EnumLeistungsArtVerlaufEintragErweitert.RenteGarantiertZumBeginn_220);
					if (ver != null && ver.Verlaufseintrag.Count() > 0)
						DruckTempErw.VariablenListe.Add(new BT_DruckVarWert("Wert3a", (ver.Verlaufseintrag[0].Betrag ?? 0).ToString("N2")));
					else
						DruckTempErw.VariablenListe.Add(new BT_DruckVarWert("Wert3a", "<Fehler: Kein Wert>"));
					
					// Here the scenario comes from UeberschussSatzTyp, cast to int? for the
					// comparison. An entry whose type is null matches none of 0, 1, 2 and leads to
					// the error text.
					ver = _hvProd.Verlauf.FirstOrDefault(p => (p.ArtID == BT_EnumLeistungsArtVerlaufEintragErweitert.RenteGesamtZumBeginnDer_224 && (int?)p.UeberschussSatzTyp == 0));
					if (ver != null && ver.Verlaufseintrag.Count() > 0)
						DruckTempErw.VariablenListe.Add(new BT_DruckVarWert("Wert1b", (ver.Verlaufseintrag[0].Betrag ?? 0).ToString("N2")));
					else
						DruckTempErw.VariablenListe.Add(new BT_DruckVarWert("Wert1b", "<Fehler: Kein Wert>"));
                    
					ver = _hvProd.Verlauf.FirstOrDefault(p => (p.ArtID == BT_EnumLeistungsArtVerlaufEintragErweitert.RenteGesamtZumBeginnDer_224 && (int?)p.UeberschussSatzTyp == 1));
					if (ver != null && ver.Verlaufseintrag.Count() > 0)
						DruckTempErw.VariablenListe.Add(new BT_DruckVarWert("Wert2b", (ver.Verlaufseintrag[0].Betrag ?? 0).ToString("N2")));
					else
						DruckTempErw.VariablenListe.Add(new BT_DruckVarWert("Wert2b", "<Fehler: Kein Wert>"));
					
					ver = _hvProd.Verlauf.FirstOrDefault(p => (p.ArtID == BT_EnumLeistungsArtVerlaufEintragErweitert.RenteGesamtZumBeginnDer_224 && (int?)p.UeberschussSatzTyp == 2));
					if (ver != null && ver.Verlaufseintrag.Count() > 0)
						DruckTempErw.VariablenListe.Add(new BT_DruckVarWert("Wert3b", (ver.Verlaufseintrag[0].Betrag ?? 0).ToString("N2")));
					else
						DruckTempErw.VariablenListe.Add(new BT_DruckVarWert("Wert3b", "<Fehler: Kein Wert>"));

					// The same pattern for the Schlussüberschuss rows (Wert1c..3c), with ArtID
					// _222 here and _227 in the end-of-phase table.
					ver = _hvProd.Verlauf.FirstOrDefault(p => (p.ArtID == BT_EnumLeistungsArtVerlaufEintragErweitert.RenteAusSchlussueberschuss_222 && (int?)p.UeberschussSatzTyp == 0));
					if (ver != null && ver.Verlaufseintrag.Count() > 0)
						DruckTempErw.VariablenListe.Add(new BT_DruckVarWert("Wert1c", (ver.Verlaufseintrag[0].Betrag ?? 0).ToString("N2")));
					else
						DruckTempErw.VariablenListe.Add(new BT_DruckVarWert("Wert1c", "<Fehler: Kein Wert>"));
					
					ver = _hvProd.Verlauf.FirstOrDefault(p => (p.ArtID == BT_EnumLeistungsArtVerlaufEintragErweitert.RenteAusSchlussueberschuss_222 && (int?)p.UeberschussSatzTyp == 1));
					if (ver != null && ver.Verlaufseintrag.Count() > 0)
						DruckTempErw.VariablenListe.Add(new BT_DruckVarWert("Wert2c", (ver.Verlaufseintrag[0].Betrag ?? 0).ToString("N2")));
					else
						DruckTempErw.VariablenListe.Add(new BT_DruckVarWert("Wert2c", "<Fehler: Kein Wert>"));
					
					ver = _hvProd.Verlauf.FirstOrDefault(p => (p.ArtID == BT_EnumLeistungsArtVerlaufEintragErweitert.RenteAusSchlussueberschuss_222 && (int?)p.UeberschussSatzTyp == 2));
					if (ver != null && ver.Verlaufseintrag.Count() > 0)
						DruckTempErw.VariablenListe.Add(new BT_DruckVarWert("Wert3c", (ver.Verlaufseintrag[0].Betrag ?? 0).ToString("N2")));
					else
						DruckTempErw.VariablenListe.Add(new BT_DruckVarWert("Wert3c", "<Fehler: Kein Wert>"));
					
					// The same pattern for the Teildynamik rows (Wert1d..3d), with ArtID _223 here
					// and _228 later.
					ver = _hvProd.Verlauf.FirstOrDefault(p => (p.ArtID == BT_EnumLeistungsArtVerlaufEintragErweitert.RenteAusTeildynamischer_223 && (int?)p.UeberschussSatzTyp == 0));
					if (ver != null && ver.Verlaufseintrag.Count() > 0)
						DruckTempErw.VariablenListe.Add(new BT_DruckVarWert("Wert1d", (ver.Verlaufseintrag[0].Betrag ?? 0).ToString("N2")));
					else
						DruckTempErw.VariablenListe.Add(new BT_DruckVarWert("Wert1d", "<Fehler: Kein Wert>"));

					ver = _hvProd.Verlauf.FirstOrDefault(p => (p.ArtID == BT_EnumLeistungsArtVerlaufEintragErweitert.RenteAusTeildynamischer_223 && (int?)p.UeberschussSatzTyp == 1));
					if (ver != null && ver.Verlaufseintrag.Count() > 0)
						DruckTempErw.VariablenListe.Add(new BT_DruckVarWert("Wert2d", (ver.Verlaufseintrag[0].Betrag ?? 0).ToString("N2")));
					else
						DruckTempErw.VariablenListe.Add(new BT_DruckVarWert("Wert2d", "<Fehler: Kein Wert>"));

					ver = _hvProd.Verlauf.FirstOrDefault(p => (p.ArtID == BT_EnumLeistungsArtVerlaufEintragErweitert.RenteAusTeildynamischer_223 && (int?)p.UeberschussSatzTyp == 2));
					if (ver != null && ver.Verlaufseintrag.Count() > 0)
						DruckTempErw.VariablenListe.Add(new BT_DruckVarWert("Wert3d", (ver.Verlaufseintrag[0].Betrag ?? 0).ToString("N2")));
					else
						DruckTempErw.VariablenListe.Add(new BT_DruckVarWert("Wert3d", "<Fehler: Kein Wert>"));
                    
					//Kury bzw. bis zur Gewinnausschüttung
					if (_elProdHv.IstDynamischeUeberschussrente_H())
						DruckTempErw.AddDeleteZeile(12, 2);
                    else if (bBeitragsfrei && (!_elProdHv.IstKonzeptTarif()))
                        DruckTempErw.AddDeleteZeile(12, 1);
                    else
                        DruckTempErw.AddDeleteZeile(13, 1);
            
            		// Example deletion sets: single premium, not concept, not dynamic gives
            		// (12,1), (11,1), (8,1), (7,1), (4,1), (3,1). Regular premium, not dynamic
            		// gives (13,1), (9,1), (5,1). Dynamic, regular premium gives (12,2), (8,2),
            		// (4,2). This extra deletion is added on top of the dynamic case whenever its
            		// own condition also holds.
            		if (bBeitragsfrei && (!_elProdHv.IstKonzeptTarif()))
						DruckTempErw.AddDeleteZeile(11, 1);

					//Überschussbeteiligung        
					if (_elProdHv.IstDynamischeUeberschussrente_H())
						DruckTempErw.AddDeleteZeile(8, 2);
                    else if (bBeitragsfrei && (!_elProdHv.IstKonzeptTarif()))
						DruckTempErw.AddDeleteZeile(8, 1);
                    else
                        DruckTempErw.AddDeleteZeile(9, 1);

					if (bBeitragsfrei && (!_elProdHv.IstKonzeptTarif()))
						DruckTempErw.AddDeleteZeile(7, 1);

					//Anlage- und Risikoergebnis
					if (_elProdHv.IstDynamischeUeberschussrente_H())
						DruckTempErw.AddDeleteZeile(4, 2);
                    else if (bBeitragsfrei && (!_elProdHv.IstKonzeptTarif()))
						DruckTempErw.AddDeleteZeile(4, 1);
                    else
                        DruckTempErw.AddDeleteZeile(5, 1);

					if (bBeitragsfrei && (!_elProdHv.IstKonzeptTarif()))
						DruckTempErw.AddDeleteZeile(3, 1);

					// The "davon" variable exists only for the dynamic surplus rent; other
					// products leave it undefined in this block.
					if (_elProdHv.IstDynamischeUeberschussrente_H())
						DruckTempErw.VariablenListe.Add(new BT_DruckVarWert("davon", "davon"));

					// The start rent table is appended before the start capital table, which is
					// built next under the same Abrufphase condition.
					m_variantenListe.Add(DruckTempErw);
				}
			#endregion

			#region Modellrechnung für Kapitalleistungen
			//Modellrechnung für Kapitalleistungen
				if (!_elProdHv.IstZulagenRente())
				{
					// Skipped for subsidised and basic pensions, so those products get no capital
					// table at all. The same exclusion applies to the end-of-phase capital table.
					if (!_elProdHv.IstBasisRente())
					{
						DruckTempErw = new BT_DruckInfoErweitert("Mod_Tab");
						DruckTempErw.VariantenNrInReport = 5015;
						DruckTempErw.ZusatzInfo = BT_BausteinZusatzInfo.MitLogos;
						DruckTempErw.Abstand = BT_BausteinAbstand.Leicht;
						DruckTempErw.VariablenListe.Add(new BT_DruckVarWert("EUR", "EUR"));
						// Same footnote rule as the start rent table: Dax rent with supplementary
						// insurances only.
						if (_elProdHv.IstDaxRente() && _hvProd.GetZusatzVersicherungen().Count() > 0)
							DruckTempErw.VariablenListe.Add(new BT_DruckVarWert("Stern1", "*)"));
						else
							DruckTempErw.VariablenListe.Add(new BT_DruckVarWert("Stern1", ""));
						// This uses _elProdHv.IstKapitalisierungstarif, unlike the _hvProd check
						// in the explanation block.
						if (_elProdHv.IstKapitalisierungstarif())
							DruckTempErw.VariablenListe.Add(new BT_DruckVarWert("garTxt", "garantierter Kapitalendwert"));
						else
							DruckTempErw.VariablenListe.Add(new BT_DruckVarWert("garTxt", "garantiert"));
						if (_elProdHv.IstKonzeptTarif())
							DruckTempErw.VariablenListe.Add(new BT_DruckVarWert("GZTxt", "Wertsteigerungssatz"));
						else
							DruckTempErw.VariablenListe.Add(new BT_DruckVarWert("GZTxt", "Gesamtzinssatz"));

						// A rent tariff labels the column as an alternative lump-sum payout; every
						// other tariff labels it as a benefit at the start of the Abrufphase.
						if (_elProdHv.IstRententarif())
							DruckTempErw.VariablenListe.Add(new BT_DruckVarWert("Datum", "oder Auszahlung des Kapitalwertes " + "\n" + "zum " + BeginnAbrufphaseText(_elProdHv) + " (Beginn der Abrufphase)"));
						else
							DruckTempErw.VariablenListe.Add(new BT_DruckVarWert("Datum", "Leistung zum "+BeginnAbrufphaseText(_elProdHv)+" (Beginn der Abrufphase)"));
							

						// The scenario rates here are taken for ArtID RueckkaufswertGesamtZum_219.
						// The Wert1b..3b rows below read ArtID _215.
						DruckTempErw.VariablenListe.Add(new BT_DruckVarWert("Zins1", gesamtverzinsungAllg(_hvProd, BT_EnumLeistungsArtVerlaufEintragErweitert.RueckkaufswertGesamtZum_219, BT_ST_Szenario.Negativ)));
						DruckTempErw.VariablenListe.Add(new BT_DruckVarWert("Zins2", gesamtverzinsungAllg(_hvProd, BT_EnumLeistungsArtVerlaufEintragErweitert.RueckkaufswertGesamtZum_219, BT_ST_Szenario.Mittel)));
						DruckTempErw.VariablenListe.Add(new BT_DruckVarWert("Zins3", gesamtverzinsungAllg(_hvProd, BT_EnumLeistungsArtVerlaufEintragErweitert.RueckkaufswertGesamtZum_219, BT_ST_Szenario.Positiv)));

						// Guaranteed surrender value: the first entry of the first Verlauf with
						// _212, repeated unchanged for all three columns.
						BT_Verlauf ver = _hvProd.Verlauf.FirstOrDefault(p => p.ArtID == BT_EnumLeistungsArtVerlaufEintragErweitert.RueckkaufswertGarantiert_212);
						if (ver != null && ver.Verlaufseintrag.Count() > 0)
							DruckTempErw.VariablenListe.Add(new BT_DruckVarWert("Wert1a", (ver.Verlaufseintrag[0].Betrag ?? 0).ToString("N2")));
						else
							DruckTempErw.VariablenListe.Add(new BT_DruckVarWert("Wert1a", "<Fehler: Kein Wert>"));
						
						ver = _hvProd.Verlauf.FirstOrDefault(p => p.ArtID == BT_EnumLeistungsArtVerlaufEintragErweitert.RueckkaufswertGarantiert_212);
						if (ver != null && ver.Verlaufseintrag.Count() > 0)
							DruckTempErw.VariablenListe.Add(new BT_DruckVarWert("Wert2a", (ver.Verlaufseintrag[0].Betrag ?? 0).ToString("N2")));
						else
							DruckTempErw.VariablenListe.Add(new BT_DruckVarWert("Wert2a", "<Fehler: Kein Wert>"));
						
						ver = _hvProd.Verlauf.FirstOrDefault(p => p.ArtID == BT_EnumLeistungsArtVerlaufEintragErweitert.RueckkaufswertGarantiert_212);
						if (ver != null && ver.Verlaufseintrag.Count() > 0)
							DruckTempErw.VariablenListe.Add(new BT_DruckVarWert("Wert3a", (ver.Verlaufseintrag[0].Betrag ?? 0).ToString("N2")));
						else
							DruckTempErw.VariablenListe.Add(new BT_DruckVarWert("Wert3a", "<Fehler: Kein Wert>"));
					
						//NEU GLP
						ver = _hvProd.Verlauf.FirstOrDefault(p => (p.ArtID == BT_EnumLeistungsArtVerlaufEintragErweitert.RueckkaufswertGesamtZum_215 && (int?)p.UeberschussSatzTyp == 0));
						// Total values per scenario, UeberschussSatzTyp 0, 1, 2 for columns 1, 2,
						// 3. The fallback rules match the rent tables.
						if (ver != null && ver.Verlaufseintrag.Count() > 0)
							DruckTempErw.VariablenListe.Add(new BT_DruckVarWert("Wert1b", (ver.Verlaufseintrag[0].Betrag ?? 0).ToString("N2")));
						else
							DruckTempErw.VariablenListe.Add(new BT_DruckVarWert("Wert1b", "<Fehler: Kein Wert>"));
                        
						ver = _hvProd.Verlauf.FirstOrDefault(p => (p.ArtID == BT_EnumLeistungsArtVerlaufEintragErweitert.RueckkaufswertGesamtZum_215 && (int?)p.UeberschussSatzTyp == 1));
						if (ver != null && ver.Verlaufseintrag.Count() > 0)
							DruckTempErw.VariablenListe.Add(new BT_DruckVarWert("Wert2b", (ver.Verlaufseintrag[0].Betrag ?? 0).ToString("N2")));
						else
							DruckTempErw.VariablenListe.Add(new BT_DruckVarWert("Wert2b", "<Fehler: Kein Wert>"));
						
						ver = _hvProd.Verlauf.FirstOrDefault(p => (p.ArtID == BT_EnumLeistungsArtVerlaufEintragErweitert.RueckkaufswertGesamtZum_215 && (int?)p.UeberschussSatzTyp == 2));
						if (ver != null && ver.Verlaufseintrag.Count() > 0)
							DruckTempErw.VariablenListe.Add(new BT_DruckVarWert("Wert3b", (ver.Verlaufseintrag[0].Betrag ?? 0).ToString("N2")));
						else
							DruckTempErw.VariablenListe.Add(new BT_DruckVarWert("Wert3b", "<Fehler: Kein Wert>"));

						//GLP sonstige Kapitalleistungen
						ver = _hvProd.Verlauf.FirstOrDefault(p => p.ArtID == BT_EnumLeistungsArtVerlaufEintragErweitert.RueckkaufswertAusSchlussueberschuss_214 && (int?)p.UeberschussSatzTyp == 0);
						// Schlussüberschuss share per scenario from ArtID _214. Each column falls
						// back to the error text on its own, so one missing scenario does not
						// affect the others.
						if (ver != null && ver.Verlaufseintrag.Count() > 0)
							DruckTempErw.VariablenListe.Add(new BT_DruckVarWert("Wert1c", (ver.Verlaufseintrag[0].Betrag ?? 0).ToString("N2")));
						else
							DruckTempErw.VariablenListe.Add(new BT_DruckVarWert("Wert1c", "<Fehler: Kein Wert>"));
					
						ver = _hvProd.Verlauf.FirstOrDefault(p => p.ArtID == BT_EnumLeistungsArtVerlaufEintragErweitert.RueckkaufswertAusSchlussueberschuss_214 && (int?)p.UeberschussSatzTyp == 1);
						if (ver != null && ver.Verlaufseintrag.Count() > 0)
							DruckTempErw.VariablenListe.Add(new BT_DruckVarWert("Wert2c", (ver.Verlaufseintrag[0].Betrag ?? 0).ToString("N2")));
						else
							DruckTempErw.VariablenListe.Add(new BT_DruckVarWert("Wert2c", "<Fehler: Kein Wert>"));
						ver = _hvProd.Verlauf.FirstOrDefault(p => p.ArtID == BT_EnumLeistungsArtVerlaufEintragErweitert.RueckkaufswertAusSchlussueberschuss_214 && (int?)p.UeberschussSatzTyp == 2);
						if (ver != null && ver.Verlaufseintrag.Count() > 0)
							DruckTempErw.VariablenListe.Add(new BT_DruckVarWert("Wert3c", (ver.Verlaufseintrag[0].Betrag ?? 0).ToString("N2")));
						else
							DruckTempErw.VariablenListe.Add(new BT_DruckVarWert("Wert3c", "<Fehler: Kein Wert>"));

						// Precedence gives bMitKapTxt or capitalisation tariff or (single premium
						// and not concept). Rows 7, 5, 3 are then removed together, from high to
						// low.
						if (bMitKapTxt || _elProdHv.IstKapitalisierungstarif() || bBeitragsfrei && (!_elProdHv.IstKonzeptTarif()))
						{
							DruckTempErw.AddDeleteZeile(7, 1);
							DruckTempErw.AddDeleteZeile(5, 1);
							DruckTempErw.AddDeleteZeile(3, 1);
						}
						// Appended after the start rent table, so the print order is rent first,
						// then capital.
						m_variantenListe.Add(DruckTempErw);
					}
				}
			}

			// The end-of-phase or Ablauf rent table, built whether or not there is an Abrufphase.
			if (_elProdHv.IstRententarif())
			{
				DruckTempErw = new BT_DruckInfoErweitert("Mod_TabR");
				DruckTempErw.VariantenNrInReport = 5010;
				DruckTempErw.ZusatzInfo = BT_BausteinZusatzInfo.MitLogos;
                DruckTempErw.Abstand = BT_BausteinAbstand.Leicht;
				DruckTempErw.VariablenListe.Add(new BT_DruckVarWert("EUR", "EUR"));
                    // Unlike the start tables, a concept tariff also gets the footnote marker when
                    // supplementary insurances exist. All other tariffs get an empty marker.
                    if (_elProdHv.IstDaxRente() || _elProdHv.IstKonzeptTarif())
                    {
						if (_hvProd.GetZusatzVersicherungen().Count() > 0)
							DruckTempErw.VariablenListe.Add(new BT_DruckVarWert("Stern1", "*)"));
						else
							DruckTempErw.VariablenListe.Add(new BT_DruckVarWert("Stern1", ""));
                    }
                    else
                    {
                        DruckTempErw.VariablenListe.Add(new BT_DruckVarWert("Stern1", ""));
                    }
				if (_elProdHv.IstKonzeptTarif())
					DruckTempErw.VariablenListe.Add(new BT_DruckVarWert("GZTxt", "Wertsteigerungssatz"));
				else
					DruckTempErw.VariablenListe.Add(new BT_DruckVarWert("GZTxt", "Gesamtzinssatz"));
						

				// With an Abrufphase, the caption uses EndeAbrufphaseText. Without one,
				// Ablauf_DateTime is read through .Value, which throws InvalidOperationException
				// if it has no value, so rent tariffs without an Abrufphase need an Ablauf date.
				if (AbrufphaseJn(_elProdHv))
				{
					if (_elProdHv.HatHinterbliebenenrente())
						DruckTempErw.VariablenListe.Add(new BT_DruckVarWert("Datum", "Monatliche Rente für die hauptversicherte Person" + "\n" + "ab dem " + EndeAbrufphaseText(_elProdHv)+" (Ende der Abrufphase)"));
					else
						DruckTempErw.VariablenListe.Add(new BT_DruckVarWert("Datum", "Monatliche Rente" + "\n" + "ab dem " + EndeAbrufphaseText(_elProdHv) + " (Ende der Abrufphase)"));
				}
				else if (_elProdHv.HatHinterbliebenenrente())
					DruckTempErw.VariablenListe.Add(new BT_DruckVarWert("Datum", "Monatliche Rente für die hauptversicherte Person" + "\n" + "ab dem " + _elProdHv.Ablauf_DateTime.Value.ToString("dd.MM.yyyy")));
				else
					DruckTempErw.VariablenListe.Add(new BT_DruckVarWert("Datum", "Monatliche Rente" + "\n" + "ab dem " + _elProdHv.Ablauf_DateTime.Value.ToString("dd.MM.yyy")));
						
				// The same scenario rates as in the start rent table (ArtID _229), so both rent
				// tables show identical Zins1..3 values.
				DruckTempErw.VariablenListe.Add(new BT_DruckVarWert("Zins1", gesamtverzinsungAllg(_hvProd, BT_EnumLeistungsArtVerlaufEintragErweitert.RenteGesamtZumVertragsende_229, BT_ST_Szenario.Negativ)));
				DruckTempErw.VariablenListe.Add(new BT_DruckVarWert("Zins2", gesamtverzinsungAllg(_hvProd, BT_EnumLeistungsArtVerlaufEintragErweitert.RenteGesamtZumVertragsende_229, BT_ST_Szenario.Mittel)));
				DruckTempErw.VariablenListe.Add(new BT_DruckVarWert("Zins3", gesamtverzinsungAllg(_hvProd, BT_EnumLeistungsArtVerlaufEintragErweitert.RenteGesamtZumVertragsende_229, BT_ST_Szenario.Positiv)));

				// Guaranteed rent at this point comes from ArtID _225, again repeated across the
				// three columns.
				BT_Verlauf ver = _hvProd.Verlauf.FirstOrDefault(p => p.ArtID == BT_EnumLeistungsArtVerlaufEintragErweitert.RenteGarantiertZumVvG_225);
				if (ver != null && ver.Verlaufseintrag.Count() > 0)
					DruckTempErw.VariablenListe.Add(new BT_DruckVarWert("Wert1a", (ver.Verlaufseintrag[0].Betrag ?? 0).ToString("N2")));
				else
					DruckTempErw.VariablenListe.Add(new BT_DruckVarWert("Wert1a", "<Fehler: Kein Wert>"));

				ver = _hvProd.Verlauf.FirstOrDefault(p => p.ArtID == BT_EnumLeistungsArtVerlaufEintragErweitert.RenteGarantiertZumVvG_225);
				if (ver != null && ver.Verlaufseintrag.Count() > 0)
					DruckTempErw.VariablenListe.Add(new BT_DruckVarWert("Wert2a", (ver.Verlaufseintrag[0].Betrag ?? 0).ToString("N2")));
				else
					DruckTempErw.VariablenListe.Add(new BT_DruckVarWert("Wert2a", "<Fehler: Kein Wert>"));

				ver = _hvProd.Verlauf.FirstOrDefault(p => p.ArtID == BT_EnumLeistungsArtVerlaufEintragErweitert.RenteGarantiertZumVvG_225);
				if (ver != null && ver.Verlaufseintrag.Count() > 0)
					DruckTempErw.VariablenListe.Add(new BT_DruckVarWert("Wert3a", (ver.Verlaufseintrag[0].Betrag ?? 0).ToString("N2")));
				else
					DruckTempErw.VariablenListe.Add(new BT_DruckVarWert("Wert3a", "<Fehler: Kein Wert>"));
				
				// Total rent per scenario at contract end, from ArtID _229 with UeberschussSatzTyp
				// 0..2.
				ver = _hvProd.Verlauf.FirstOrDefault(p => (p.ArtID == BT_EnumLeistungsArtVerlaufEintragErweitert.RenteGesamtZumVertragsende_229 && (int?)p.UeberschussSatzTyp == 0));
				if (ver != null && ver.Verlaufseintrag.Count() > 0)
					DruckTempErw.VariablenListe.Add(new BT_DruckVarWert("Wert1b", (ver.Verlaufseintrag[0].Betrag ?? 0).ToString("N2")));
				else
					DruckTempErw.VariablenListe.Add(new BT_DruckVarWert("Wert1b", "<Fehler: Kein Wert>"));
					
				ver = _hvProd.Verlauf.FirstOrDefault(p => (p.ArtID == BT_EnumLeistungsArtVerlaufEintragErweitert.RenteGesamtZumVertragsende_229 && (int?)p.UeberschussSatzTyp == 1));
				if (ver != null && ver.Verlaufseintrag.Count() > 0)
					DruckTempErw.VariablenListe.Add(new BT_DruckVarWert("Wert2b", (ver.Verlaufseintrag[0].Betrag ?? 0).ToString("N2")));
				else
					DruckTempErw.VariablenListe.Add(new BT_DruckVarWert("Wert2b", "<Fehler: Kein Wert>"));

				ver = _hvProd.Verlauf.FirstOrDefault(p => (p.ArtID == BT_EnumLeistungsArtVerlaufEintragErweitert.RenteGesamtZumVertragsende_229 && (int?)p.UeberschussSatzTyp == 2));
				if (ver != null && ver.Verlaufseintrag.Count() > 0)
					DruckTempErw.VariablenListe.Add(new BT_DruckVarWert("Wert3b", (ver.Verlaufseintrag[0].Betrag ?? 0).ToString("N2")));
				else
					DruckTempErw.VariablenListe.Add(new BT_DruckVarWert("Wert3b", "<Fehler: Kein Wert>"));
					
				// Schlussüberschuss rent per scenario, from ArtID _227.
				ver = _hvProd.Verlauf.FirstOrDefault(p => (p.ArtID == BT_EnumLeistungsArtVerlaufEintragErweitert.RenteAusSchlussueberschuss_227 && (int?)p.UeberschussSatzTyp == 0));
				if (ver != null && ver.Verlaufseintrag.Count() > 0)
					DruckTempErw.VariablenListe.Add(new BT_DruckVarWert("Wert1c", (ver.Verlaufseintrag[0].Betrag ?? 0).ToString("N2")));
				else
					DruckTempErw.VariablenListe.Add(new BT_DruckVarWert("Wert1c", "<Fehler: Kein Wert>"));
					
				ver = _hvProd.Verlauf.FirstOrDefault(p => (p.ArtID == BT_EnumLeistungsArtVerlaufEintragErweitert.RenteAusSchlussueberschuss_227 && (int?)p.UeberschussSatzTyp == 1));
				if (ver != null && ver.Verlaufseintrag.Count() > 0)
					DruckTempErw.VariablenListe.Add(new BT_DruckVarWert("Wert2c", (ver.Verlaufseintrag[0].Betrag ?? 0).ToString("N2")));
				else
					DruckTempErw.VariablenListe.Add(new BT_DruckVarWert("Wert2c", "<Fehler: Kein Wert>"));

				ver = _hvProd.Verlauf.FirstOrDefault(p => (p.ArtID == BT_EnumLeistungsArtVerlaufEintragErweitert.RenteAusSchlussueberschuss_227 && (int?)p.UeberschussSatzTyp == 2));
				if (ver != null && ver.Verlaufseintrag.Count() > 0)
					DruckTempErw.VariablenListe.Add(new BT_DruckVarWert("Wert3c", (ver.Verlaufseintrag[0].Betrag ?? 0).ToString("N2")));
				else
					DruckTempErw.VariablenListe.Add(new BT_DruckVarWert("Wert3c", "<Fehler: Kein Wert>"));
					
				// Teildynamik rent per scenario, from ArtID _228.
				ver = _hvProd.Verlauf.FirstOrDefault(p => (p.ArtID == BT_EnumLeistungsArtVerlaufEintragErweitert.RenteAusTeildynamischer_228 && (int?)p.UeberschussSatzTyp == 0));
				if (ver != null && ver.Verlaufseintrag.Count() > 0)
					DruckTempErw.VariablenListe.Add(new BT_DruckVarWert("Wert1d", (ver.Verlaufseintrag[0].Betrag ?? 0).ToString("N2")));
				else
					DruckTempErw.VariablenListe.Add(new BT_DruckVarWert("Wert1d", "<Fehler: Kein Wert>"));

				ver = _hvProd.Verlauf.FirstOrDefault(p => (p.ArtID == BT_EnumLeistungsArtVerlaufEintragErweitert.RenteAusTeildynamischer_228 && (int?)p.UeberschussSatzTyp == 1));
				if (ver != null && ver.Verlaufseintrag.Count() > 0)
					DruckTempErw.VariablenListe.Add(new BT_DruckVarWert("Wert2d", (ver.Verlaufseintrag[0].Betrag ?? 0).ToString("N2")));
				else
					DruckTempErw.VariablenListe.Add(new BT_DruckVarWert("Wert2d", "<Fehler: Kein Wert>"));

				ver = _hvProd.Verlauf.FirstOrDefault(p => (p.ArtID == BT_EnumLeistungsArtVerlaufEintragErweitert.RenteAusTeildynamischer_228 && (int?)p.UeberschussSatzTyp == 2));
				if (ver != null && ver.Verlaufseintrag.Count() > 0)
					DruckTempErw.VariablenListe.Add(new BT_DruckVarWert("Wert3d", (ver.Verlaufseintrag[0].Betrag ?? 0).ToString("N2")));
				else
					DruckTempErw.VariablenListe.Add(new BT_DruckVarWert("Wert3d", "<Fehler: Kein Wert>"));
                    
				//Kury bzw. bis zur Gewinnausschüttung
				if (_elProdHv.IstDynamischeUeberschussrente_H())
					DruckTempErw.AddDeleteZeile(12, 2);
                else if (bBeitragsfrei && (!_elProdHv.IstKonzeptTarif()))
                    DruckTempErw.AddDeleteZeile(12, 1);
                else
                    DruckTempErw.AddDeleteZeile(13, 1);
                
            	// The deletion rules are identical to the start rent table, so both rent tables
            	// lose the same rows for a given product.
            	if (bBeitragsfrei && (!_elProdHv.IstKonzeptTarif()))
					DruckTempErw.AddDeleteZeile(11, 1);

				//Überschussbeteiligung        
				if (_elProdHv.IstDynamischeUeberschussrente_H())
					DruckTempErw.AddDeleteZeile(8, 2);
                else if (bBeitragsfrei && (!_elProdHv.IstKonzeptTarif()))
					DruckTempErw.AddDeleteZeile(8, 1);
                else
                    DruckTempErw.AddDeleteZeile(9, 1);
				if (bBeitragsfrei && (!_elProdHv.IstKonzeptTarif()))
					DruckTempErw.AddDeleteZeile(7, 1);

				//Anlage- und Risikoergebnis
				if (_elProdHv.IstDynamischeUeberschussrente_H())
					DruckTempErw.AddDeleteZeile(4, 2);
                else if (bBeitragsfrei && (!_elProdHv.IstKonzeptTarif()))
					DruckTempErw.AddDeleteZeile(4, 1);
                else
                    DruckTempErw.AddDeleteZeile(5, 1);
				if (bBeitragsfrei && (!_elProdHv.IstKonzeptTarif()))
					DruckTempErw.AddDeleteZeile(3, 1);

				// As in the start table, "davon" is set only for the dynamic surplus rent.
				if (_elProdHv.IstDynamischeUeberschussrente_H())
					DruckTempErw.VariablenListe.Add(new BT_DruckVarWert("davon", "davon"));

				// The rent table is appended before the end capital table below.
				m_variantenListe.Add(DruckTempErw);
			}
				// The end-of-phase or Ablauf capital table, with the same product exclusions as
				// the start capital table.
				if (!_elProdHv.IstZulagenRente())
				{
					if (!_elProdHv.IstBasisRente())
					{				
						DruckTempErw = new BT_DruckInfoErweitert("Mod_Tab");
						DruckTempErw.VariantenNrInReport = 5015;
						DruckTempErw.ZusatzInfo = BT_BausteinZusatzInfo.MitLogos;
						DruckTempErw .Abstand = BT_BausteinAbstand.Leicht;
						DruckTempErw.VariablenListe.Add(new BT_DruckVarWert("EUR", "EUR"));
                        // Same footnote rule as the end rent table: Dax or concept tariff with
                        // supplementary insurances.
                        if (_elProdHv.IstDaxRente() || _elProdHv.IstKonzeptTarif())
                        {
							if (_hvProd.GetZusatzVersicherungen().Count() > 0)
								DruckTempErw.VariablenListe.Add(new BT_DruckVarWert("Stern1", "*)"));
							else
								DruckTempErw.VariablenListe.Add(new BT_DruckVarWert("Stern1", ""));
                        }
                        else
                        {
                            DruckTempErw.VariablenListe.Add(new BT_DruckVarWert("Stern1", ""));
                        }
						
						// Same guaranteed-value label choice as in the start capital table.
						if (_elProdHv.IstKapitalisierungstarif())
							DruckTempErw.VariablenListe.Add(new BT_DruckVarWert("garTxt", "garantierter Kapitalendwert"));
						else
							DruckTempErw.VariablenListe.Add(new BT_DruckVarWert("garTxt", "garantiert"));
						
							if (_elProdHv.IstKonzeptTarif())
								DruckTempErw.VariablenListe.Add(new BT_DruckVarWert("GZTxt", "Wertsteigerungssatz"));
							else
								DruckTempErw.VariablenListe.Add(new BT_DruckVarWert("GZTxt", "Gesamtzinssatz"));
						
							// The first matching case wins. Example: a capital-life tariff with
							// ending 16 and no Abrufphase gets the partial-payout caption. With
							// ending 12, it gets "Ablaufleistung zum" plus the Ablauf date. The
							// last three cases read Ablauf_DateTime.Value and need it set.
							if (AbrufphaseJn(_elProdHv))
							{
								if (_elProdHv.IstRententarif())
									DruckTempErw.VariablenListe.Add(new BT_DruckVarWert("Datum", "oder Auszahlung des Kapitalwertes " + "\n" + "zum " + EndeAbrufphaseText(_elProdHv)+" (Ende der Abrufphase)"));
								else
									DruckTempErw.VariablenListe.Add(new BT_DruckVarWert("Datum", "Leistung zum "+EndeAbrufphaseText(_elProdHv)+" (Ende der Abrufphase)"));
							}
							else if (_elProdHv.IstRententarif())
								DruckTempErw.VariablenListe.Add(new BT_DruckVarWert("Datum","oder Kapitalabfindung " + "\n" + "zum " + _elProdHv.Ablauf_DateTime.Value.ToString("dd.MM.yyyy")));
							else if ((iTarifEndung == 10 || iTarifEndung == 16) && _elProdHv.IstKapitallebensTarif())
									DruckTempErw.VariablenListe.Add(new BT_DruckVarWert("Datum", "Summe der Teilauszahlungen bis zum " + _elProdHv.Ablauf_DateTime.Value.ToString("dd.MM.yyyy")));
							else
								DruckTempErw.VariablenListe.Add(new BT_DruckVarWert("Datum", "Ablaufleistung zum " + _elProdHv.Ablauf_DateTime.Value.ToString("dd.MM.yyyy")));
						

						// The scenario rates use ArtID _219, the same one as the Wert1b..3b rows
						// below, unlike the start capital table.
						DruckTempErw.VariablenListe.Add(new BT_DruckVarWert("Zins1", gesamtverzinsungAllg(_hvProd, BT_EnumLeistungsArtVerlaufEintragErweitert.RueckkaufswertGesamtZum_219, BT_ST_Szenario.Negativ)));
						DruckTempErw.VariablenListe.Add(new BT_DruckVarWert("Zins2", gesamtverzinsungAllg(_hvProd, BT_EnumLeistungsArtVerlaufEintragErweitert.RueckkaufswertGesamtZum_219, BT_ST_Szenario.Mittel)));
						DruckTempErw.VariablenListe.Add(new BT_DruckVarWert("Zins3", gesamtverzinsungAllg(_hvProd, BT_EnumLeistungsArtVerlaufEintragErweitert.RueckkaufswertGesamtZum_219, BT_ST_Szenario.Positiv)));

						// Guaranteed surrender value at this point, from ArtID _216, repeated
						// across columns.
						BT_Verlauf ver = _hvProd.Verlauf.FirstOrDefault(p => p.ArtID == BT_EnumLeistungsArtVerlaufEintragErweitert.RueckkaufswertGarantiert_216);
						if (ver != null && ver.Verlaufseintrag.Count() > 0)
							DruckTempErw.VariablenListe.Add(new BT_DruckVarWert("Wert1a", (ver.Verlaufseintrag[0].Betrag ?? 0).ToString("N2")));
						else
							DruckTempErw.VariablenListe.Add(new BT_DruckVarWert("Wert1a", "<Fehler: Kein Wert>"));

						ver = _hvProd.Verlauf.FirstOrDefault(p => p.ArtID == BT_EnumLeistungsArtVerlaufEintragErweitert.RueckkaufswertGarantiert_216);
						if (ver != null && ver.Verlaufseintrag.Count() > 0)
							DruckTempErw.VariablenListe.Add(new BT_DruckVarWert("Wert2a", (ver.Verlaufseintrag[0].Betrag ?? 0).ToString("N2")));
						else
							DruckTempErw.VariablenListe.Add(new BT_DruckVarWert("Wert2a", "<Fehler: Kein Wert>"));

						ver = _hvProd.Verlauf.FirstOrDefault(p => p.ArtID == BT_EnumLeistungsArtVerlaufEintragErweitert.RueckkaufswertGarantiert_216);
						if (ver != null && ver.Verlaufseintrag.Count() > 0)
							DruckTempErw.VariablenListe.Add(new BT_DruckVarWert("Wert3a", (ver.Verlaufseintrag[0].Betrag ?? 0).ToString("N2")));
						else
							DruckTempErw.VariablenListe.Add(new BT_DruckVarWert("Wert3a", "<Fehler: Kein Wert>"));
					
						//NEU GLP
						ver = _hvProd.Verlauf.FirstOrDefault(p => (p.ArtID == BT_EnumLeistungsArtVerlaufEintragErweitert.RueckkaufswertGesamtZum_219 && (int?)p.UeberschussSatzTyp == 0));
						// Total values per scenario, from ArtID _219 with UeberschussSatzTyp 0..2.
						if (ver != null && ver.Verlaufseintrag.Count() > 0)
							DruckTempErw.VariablenListe.Add(new BT_DruckVarWert("Wert1b", (ver.Verlaufseintrag[0].Betrag ?? 0).ToString("N2")));
						else
							DruckTempErw.VariablenListe.Add(new BT_DruckVarWert("Wert1b", "<Fehler: Kein Wert>"));

						ver = _hvProd.Verlauf.FirstOrDefault(p => (p.ArtID == BT_EnumLeistungsArtVerlaufEintragErweitert.RueckkaufswertGesamtZum_219 && (int?)p.UeberschussSatzTyp == 1));
						if (ver != null && ver.Verlaufseintrag.Count() > 0)
							DruckTempErw.VariablenListe.Add(new BT_DruckVarWert("Wert2b", (ver.Verlaufseintrag[0].Betrag ?? 0).ToString("N2")));
						else
							DruckTempErw.VariablenListe.Add(new BT_DruckVarWert("Wert2b", "<Fehler: Kein Wert>"));

						ver = _hvProd.Verlauf.FirstOrDefault(p => (p.ArtID == BT_EnumLeistungsArtVerlaufEintragErweitert.RueckkaufswertGesamtZum_219 && (int?)p.UeberschussSatzTyp == 2));
						if (ver != null && ver.Verlaufseintrag.Count() > 0)
							DruckTempErw.VariablenListe.Add(new BT_DruckVarWert("Wert3b", (ver.Verlaufseintrag[0].Betrag ?? 0).ToString("N2")));
						else
							DruckTempErw.VariablenListe.Add(new BT_DruckVarWert("Wert3b", "<Fehler: Kein Wert>"));

						//GLP sonstige Kapitalleistungen
						ver = _hvProd.Verlauf.FirstOrDefault(p => p.ArtID == BT_EnumLeistungsArtVerlaufEintragErweitert.RueckkaufswertAusSchlussueberschuss_218 && (int?)p.UeberschussSatzTyp == 0);
						// Schlussüberschuss share per scenario, from ArtID _218.
						if (ver != null && ver.Verlaufseintrag.Count() > 0)
							DruckTempErw.VariablenListe.Add(new BT_DruckVarWert("Wert1c", (ver.Verlaufseintrag[0].Betrag ?? 0).ToString("N2")));
						else
							DruckTempErw.VariablenListe.Add(new BT_DruckVarWert("Wert1c", "<Fehler: Kein Wert>"));

						ver = _hvProd.Verlauf.FirstOrDefault(p => p.ArtID == BT_EnumLeistungsArtVerlaufEintragErweitert.RueckkaufswertAusSchlussueberschuss_218 && (int?)p.UeberschussSatzTyp == 1);
						if (ver != null && ver.Verlaufseintrag.Count() > 0)
							DruckTempErw.VariablenListe.Add(new BT_DruckVarWert("Wert2c", (ver.Verlaufseintrag[0].Betrag ?? 0).ToString("N2")));
						else
							DruckTempErw.VariablenListe.Add(new BT_DruckVarWert("Wert2c", "<Fehler: Kein Wert>"));

						ver = _hvProd.Verlauf.FirstOrDefault(p => p.ArtID == BT_EnumLeistungsArtVerlaufEintragErweitert.RueckkaufswertAusSchlussueberschuss_218 && (int?)p.UeberschussSatzTyp == 2);
						if (ver != null && ver.Verlaufseintrag.Count() > 0)
							DruckTempErw.VariablenListe.Add(new BT_DruckVarWert("Wert3c", (ver.Verlaufseintrag[0].Betrag ?? 0).ToString("N2")));
						else
							DruckTempErw.VariablenListe.Add(new BT_DruckVarWert("Wert3c", "<Fehler: Kein Wert>"));

						//Streichen bei VVG
						if (!_elProdHv.IstKapitalisierungstarif())
                            if ((!(TarifEndung(_elProdHv, 2) == 94 && (_elProdHv.IstKonventionell()))))
                            {
								// Unlike the start capital table, a capitalisation tariff here
								// suppresses the deletions, and so does tariff ending 94 on a
								// conventional tariff. Example: a single-premium capitalisation
								// tariff loses rows 7, 5, 3 in the start table but keeps them
								// here.
								if (bMitKapTxt || bBeitragsfrei && (!_elProdHv.IstKonzeptTarif()))
								{
									DruckTempErw.AddDeleteZeile(7, 1);
									DruckTempErw.AddDeleteZeile(5, 1);
									DruckTempErw.AddDeleteZeile(3, 1);
								}
                            }

						// This is the last table block; only the footer follows.
						m_variantenListe.Add(DruckTempErw);
					}
				}
			#endregion

			#region Erläuterung der Fußtexte (Landesversion umstellen)
			//Einfügen des Erläuterungs-Textes
			DruckTempErw = new BT_DruckInfoErweitert("Mod_Fuss");
			// The footer block is always appended, even when no table was produced. It uses the
			// logo-with-offer-number variant instead of MitLogos.
			DruckTempErw.VariantenNrInReport = 5020;
			DruckTempErw.Abstand = BT_BausteinAbstand.Leicht;
			DruckTempErw.ZusatzInfo = BT_BausteinZusatzInfo.MitLogoAngebotsnummer;

			// ZinsZVS is filled only for Dax or concept tariffs with supplementary insurances.
			// Otherwise row 0 is deleted instead, so the template never shows that row without its
			// value.
			if (_elProdHv.IstDaxRente() && _hvProd.GetZusatzVersicherungen().Count() > 0)
                DruckTempErw.VariablenListe.Add(new BT_DruckVarWert("ZinsZVS",  "0,90"));
            else if (_elProdHv.IstKonzeptTarif() && _hvProd.GetZusatzVersicherungen().Count() > 0)
				DruckTempErw.VariablenListe.Add(new BT_DruckVarWert("ZinsZVS",  "0,90"));
            else
                DruckTempErw.AddDeleteZeile(0, 1);
            // Same Dax-before-concept priority as KapTxt in the explanation block; all other
            // tariffs get the total-interest wording.
            if (_elProdHv.IstDaxRente())
                DruckTempErw.VariablenListe.Add(new BT_DruckVarWert("GZSatz","Zinssätze "));
            else if (_elProdHv.IstKonzeptTarif())
				DruckTempErw.VariablenListe.Add(new BT_DruckVarWert("GZSatz", "Wertsteigerungssätze"));
            else
                DruckTempErw.VariablenListe.Add(new BT_DruckVarWert("GZSatz","Gesamtzinssätze"));
                
			// Last block of the section, appended after the tables.
			m_variantenListe.Add(DruckTempErw);
			#endregion
		}
	}
}
