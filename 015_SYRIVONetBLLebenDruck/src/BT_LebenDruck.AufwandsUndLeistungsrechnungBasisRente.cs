/*
 * Assembles the print blocks for a basis-pension expense and benefit calculation and appends them,
 * in report order, to m_variantenListe. The single method reads the insured person, the spouse,
 * the analysis data and the product from class fields, and turns each value into a named
 * BT_DruckVarWert attached to a block, a group or a table. In sequence it adds a name header, a
 * tax, income and health-insurance group with its tax table, an extra sheet for the spouse when
 * both use the splitting table, a yearly tax-saving table with a total row, and a supply
 * comparison group whose form depends on employment and health-insurance status. It then calls
 * AnhaengenBaustein_BT001_F1d, adds the tax-rate block and, only when the basis pension is not
 * tax-financed, a break-even chart. The tax text built for the first group is reused later as
 * BT001_Z13, so the steps must keep their order.
 */
#region using

using System;
using System.Collections.Generic;
using System.Text;
using System.Linq;

using SYRIVO.Net.BL.Basis;
using SYRIVO.Net.BL.LebenBasis;
using SYRIVO.Net.BL.SteuerRechner;
using SYRIVO.Net.BL.VersorgungBasis;

using SYRIVO.Net.DM;
using SYRIVO.Net.DM.Basis;
using SYRIVO.Net.DM.Bipro.Allgemein;
using SYRIVO.Net.DM.Bipro.Analyse;
using SYRIVO.Net.DM.Bipro.Datentypen;
using SYRIVO.Net.DM.Bipro.Partner;
using SYRIVO.Net.DM.Bipro.Tarifierung;
using SYRIVO.Net.DM.Druck;


using SYRIVO.Net.Global;

#endregion

namespace SYRIVO.Net.BL.LebenDruck
{

	/// <summary>
	/// Druckklasse, in der alle Felder, die für die Freigabe erzeugt werden müssen, definiert sind.
	/// </summary>
	public partial class BT_LebenDruck : BT_LebenBasis
	{



		#region // AufwandsUndLeistungsrechnung

		/// <summary>
		/// AufwandsUndLeistungsrechnung für die Basisrente
		/// </summary>
		private void AufwandsUndLeistungsrechnungBasisRente()
		{

			// Holds the tax-method text built for the 2_F1.1 group. The same text is printed again
			// as BT001_Z13 in the supply group, until it is replaced in the B002F3.1 step.
			StringBuilder lSBStNZahlungen = new StringBuilder();
			// Collects the health-insurance text, either a membership label followed by the
			// contribution rate or "privat". It is cleared and refilled for the spouse sheet.
			StringBuilder lSBZalrorixPkv = new StringBuilder();

			// These flags decide the income label (BT002_F.Z8) and which B002F2 supply form is
			// chosen further down.
			bool lBeamtenStatus = false;
			bool lSelbststaendigerStatus = false;
			bool lAngestelltenStatus = false;
			bool lVersorgungswerkStatus = false;

			if (insuredPerson.IstBeamter())
			{
				lBeamtenStatus = true;
			}

			// A person also counts as self-employed when the job position is
			// UnbeschaeftigerNicht_14, even if IstSelbststaendig() returns false.
			if (insuredPerson.IstSelbststaendig())
			{
				lSelbststaendigerStatus = true;
			}
			else
			{
				if (insuredPerson != null
					&& insuredPerson.Berufstaetigkeit != null
					&& insuredPerson.Berufstaetigkeit.StellungImBeruf != null
					&& insuredPerson.Berufstaetigkeit.StellungImBeruf == BT_EnumStellungImBerufBasis.UnbeschaeftigerNicht_14)
				{
					lSelbststaendigerStatus = true;
				}
			}

			// The Versorgungswerk flag only matters when the self-employed flag is also set,
			// because the form choice tests the Beamte and self-employed flags first.
			if (insuredPerson.IstSelbststaendigVersorgungswerk())
			{
				lVersorgungswerkStatus = true;
			}

			// VP gesetzlich Krankenversichert?
			bool lGesetzlichKrankenVersichert = false;
			// A missing GesetzlicheKrankenversicherung or an unset GesetzlichVersichert leaves the
			// flag false. The flag selects the supply form. The health-insurance text further down
			// uses IstGesetzlichKrankenVersichert() instead.
			if (insuredPerson != null && insuredPerson.GesetzlicheKrankenversicherung != null)
			{
				if (insuredPerson.GesetzlicheKrankenversicherung.GesetzlichVersichert.HasValue)
				{
					lGesetzlichKrankenVersichert = insuredPerson.GesetzlicheKrankenversicherung.GesetzlichVersichert.Value;
				}
			}

			// Ehepartner holen
			BT_Person lEhegatte;
			// The spouse is only used for the extra splitting sheet. The spouse may be null; the
			// splitting block then does not run.
			lEhegatte = TAA.GetEhegatte(insuredPerson);

			/////////////////////////////
			// VP Name
			/////////////////////////////

			// Druckinfo
			BT_DruckInfo lBausteinInfo = new BT_DruckInfo("BT000F001");
			// The name header is the first block and starts a new page. Its only variable, VN,
			// holds the salutation and the name, or an empty string when there is no insured
			// person.
			lBausteinInfo.VariantenNrInReport = 1;
			lBausteinInfo.BausteinAufNeuerSeite = true;

			List<BT_DruckVarWert> lVarWertListe;
			lVarWertListe = new List<BT_DruckVarWert>();

			string lAnzeigeAnrede;
			lAnzeigeAnrede = "";
			if (insuredPerson != null)
			{
				if (insuredPerson.Anrede != null)
				{
					// The salutation and its trailing space are only added when Anrede is set, so
					// a missing salutation leaves just the name.
					lAnzeigeAnrede = BT_EnumToString.Anrede(insuredPerson.Anrede);
					lAnzeigeAnrede += " ";
				}
				lAnzeigeAnrede += insuredPerson.NamensString(true);
				lVarWertListe.Add(new BT_DruckVarWert("VN", lAnzeigeAnrede));
			}
			else
			{
				lVarWertListe.Add(new BT_DruckVarWert("VN", ""));
			}
			lBausteinInfo.VariablenListe = lVarWertListe;

			m_variantenListe.Add(lBausteinInfo);



			/////////////////////////////
			// BT002_F
			/////////////////////////////

			BT_DruckInfoGruppen lGruppenBaustein = new BT_DruckInfoGruppen("2_F1.1");
			// The group variant 200 is printed through the named elmevex template. Its variables
			// are added one by one to the group's own VariablenListe.
			lGruppenBaustein.VariantenNrInReport = 200;

			lGruppenBaustein.ElmevexName = "BT_Leben_F.elmevex";

			//////////
			// 
			lSBStNZahlungen.Clear();

			// Eintragen, ob Vorgabe Kunde, Grundtabelle oder Splittingtabelle gerechnet wird.
			if (insuredPerson != null && insuredPerson.Einkommenssteuer != null)
			{
				// The branches are tried in order: Grundtabelle, then Splittingtabelle, then a
				// customer-given marginal rate. For example, Grenzsteuersatz 42 with
				// AngenommenerSteuersatzImAlter 25 gives "Steuersatz 42 % bzw. 25 % (Vorgabe
				// Kunde)". If no branch applies, or there is no tax data, the text stays empty.
				if (insuredPerson.HatSteuerrechnungsartGrundtabelle())
				{
					lSBStNZahlungen.Append("Grundtabelle ");
					lSBStNZahlungen.Append(Ueberschuesse.Beginn);
				}
				else if (insuredPerson.HatSteuerrechnungsartSplittingtabelle())
				{
					lSBStNZahlungen.Append("Splittingtabelle ");
					lSBStNZahlungen.Append(Ueberschuesse.Beginn);
				}
				else if (insuredPerson.Einkommenssteuer.Grenzsteuersatz.HasValue)
				{
					lSBStNZahlungen.Append("Steuersatz ");
					lSBStNZahlungen.Append(insuredPerson.Einkommenssteuer.Grenzsteuersatz);
					lSBStNZahlungen.Append(" %");
					if (insuredPerson.Einkommenssteuer.AngenommenerSteuersatzImAlter.HasValue)
					{
						lSBStNZahlungen.Append(" bzw. ");
						lSBStNZahlungen.Append(insuredPerson.Einkommenssteuer.AngenommenerSteuersatzImAlter);
						lSBStNZahlungen.Append(" % (Vorgabe Kunde)");
					}
				}
			}
			lGruppenBaustein.VariablenListe.Add(new BT_DruckVarWert("BT002_F.Z5", lSBStNZahlungen.ToString()));

			//////////
			//Einkommen
			decimal lVPEinkommen;
			lVPEinkommen = 0;

			// Only the first income entry is read. A missing, zero or negative gross income prints
			// an empty Einkommen field instead of an amount.
			if (insuredPerson != null && insuredPerson.Einkommen.Count > 0)
			{
				if (insuredPerson.Einkommen.FirstOrDefault().Bruttojahreseinkommen.HasValue)
				{
					lVPEinkommen = insuredPerson.Einkommen.FirstOrDefault().Bruttojahreseinkommen ?? 0;
				}
			}

			if (lVPEinkommen > 0)
			{
				lGruppenBaustein.VariablenListe.Add(new BT_DruckVarWert("Einkommen", lVPEinkommen.ToString("N2") + " EUR"));
			}
			else
			{
				lGruppenBaustein.VariablenListe.Add(new BT_DruckVarWert("Einkommen", ""));
			}

			// The self-employed flag switches the row label from gross income to yearly profit
			// before tax.
			if (lSelbststaendigerStatus)
			{
				lGruppenBaustein.VariablenListe.Add(new BT_DruckVarWert("BT002_F.Z8", "Jährlicher Gewinn vor Steuer"));
			}
			else
			{
				lGruppenBaustein.VariablenListe.Add(new BT_DruckVarWert("BT002_F.Z8", "Jährliches Bruttoeinkommen"));
			}

			//////////
			//BVSteuerwirkung
			if (insuredPerson != null)
			{
				// A null tax-effective contribution prints as 0 with two decimals and " EUR". Only
				// the case with no insured person leaves the field empty.
				lGruppenBaustein.VariablenListe.Add(new BT_DruckVarWert("SteuerwirksameBtrg", (insuredPerson.GetBeitragSteuerwirksamJahr() ?? 0).ToString("N2") + " EUR"));
			}
			else
			{
				lGruppenBaustein.VariablenListe.Add(new BT_DruckVarWert("SteuerwirksameBtrg", ""));
			}

			//////////
			//KV
			lSBZalrorixPkv.Clear();

			// Pflichtig is three-valued: true, false and null give the three different prefixes.
			// The printed rate is Beitragssatz plus MonatlicherZusatzBeitrag. For example, 14.6
			// and 1.3 give 15.90 in N2 format, followed by " %". A missing Beitragssatz counts as
			// 0.
			if (insuredPerson != null && insuredPerson.IstGesetzlichKrankenVersichert() == true)
			{
				if (insuredPerson.GesetzlicheKrankenversicherung.Pflichtig == true)
				{
					lSBZalrorixPkv.Append("ZALRORIX-pflichtig ");
				}
				else if (insuredPerson.GesetzlicheKrankenversicherung.Pflichtig == false)
				{
					lSBZalrorixPkv.Append("ZALRORIX-freiwillig ");
				}
				else
				{
					lSBZalrorixPkv.Append("ZALRORIX-versichert ");
				}

				decimal lZALRORIXSatz;
				lZALRORIXSatz = insuredPerson.GesetzlicheKrankenversicherung.Beitragssatz ?? 0;
				if (insuredPerson.GesetzlicheKrankenversicherung.MonatlicherZusatzBeitrag.HasValue)
				{
					lZALRORIXSatz = lZALRORIXSatz + (insuredPerson.GesetzlicheKrankenversicherung.MonatlicherZusatzBeitrag.Value);
				}

				lSBZalrorixPkv.Append(lZALRORIXSatz.ToString("N2"));
				lSBZalrorixPkv.Append(" %");
			}
			else
			{
				lSBZalrorixPkv.Append("privat");
			}

			// Church-tax status is printed as "ja" or "nein". No insured person counts as "nein".
			if (insuredPerson != null && insuredPerson.IstKirchensteuerpflichtig() == true)
			{
				lGruppenBaustein.VariablenListe.Add(new BT_DruckVarWert("BT001_Z14", "ja"));
			}
			else
			{
				lGruppenBaustein.VariablenListe.Add(new BT_DruckVarWert("BT001_Z14", "nein"));
			}

			// AnzahlKinder is set only on this group. The spouse sheet does not get the BT002_Z1
			// variable.
			lGruppenBaustein.VariablenListe.Add(new BT_DruckVarWert("BT002_Z1", AnzahlKinder.ToString()));
			lGruppenBaustein.VariablenListe.Add(new BT_DruckVarWert("BT002_F.Z6", lSBZalrorixPkv.ToString()));

			/////////
			// Tabelle Steuer

			BT_DruckInfoErweitert lDruckInfoSteuerTbl = new BT_DruckInfoErweitert("TabSteuer");
			// The tax table is a sub-element of the group. AddDeleteZeile(3, 1) is always
			// registered. AddDeleteZeile(2, 1) is added only when the tax is approximated through
			// a tax rate.
			lDruckInfoSteuerTbl.ZusatzInfo = BT_BausteinZusatzInfo.Tabelle;
			lDruckInfoSteuerTbl.AddDeleteZeile(3, 1);

			// Prüfen, ob Steuer näherungsweise über den Steuersatz gerechnet wird
			if (insuredPerson != null
					&& insuredPerson.Einkommenssteuer != null)
			{
				if (insuredPerson.Einkommenssteuer.NaeherungsrechnungDurchSteuersatz == true)
				{
					lDruckInfoSteuerTbl.AddDeleteZeile(2, 1);
				}
			}

			lGruppenBaustein.AddGruppeelemente(lDruckInfoSteuerTbl);

			// The group is added to the list after its table and all its variables, so its place
			// in the report follows the name header.
			m_variantenListe.Add(lGruppenBaustein);

			/////////////////////////////
			// BT002_F Splitting
			/////////////////////////////

			if (insuredPerson.HatSteuerrechnungsartSplittingtabelle()
				&& lEhegatte != null
				&& lEhegatte.HatSteuerrechnungsartSplittingtabelle())
			{
				// Falls Splittingtabelle vorhanden ist, muss ein Extrableatt mit den Daten des 
				// Ehepartners für die Besteuerung erzeugt werden
				lGruppenBaustein = new BT_DruckInfoGruppen("2_F1b.1");
				// This sheet appears only when both the insured person and the spouse use the
				// splitting table. It fills the same variable names as 2_F1.1 from the spouse's
				// data. The BT002_F.Z8 label, however, still comes from the insured person's
				// self-employed flag.
				lGruppenBaustein.VariantenNrInReport = 260;

				// Unlike the insured person's text, the spouse's tax method is always printed as
				// the splitting table, followed by Ueberschuesse.Beginn.
				lGruppenBaustein.VariablenListe.Add(new BT_DruckVarWert("BT002_F.Z5", "Splittingtabelle " + Ueberschuesse.Beginn));

				lAnzeigeAnrede = "";
				if (lEhegatte.Anrede != null)
				{
					lAnzeigeAnrede = BT_EnumToString.Anrede(lEhegatte.Anrede);
					lAnzeigeAnrede += " ";
				}
				lAnzeigeAnrede += lEhegatte.NamensString(true);

				lGruppenBaustein.VariablenListe.Add(new BT_DruckVarWert("2VP", lAnzeigeAnrede));

				//////////
				//Einkommen
				lVPEinkommen = 0;

				// lVPEinkommen is reused here and now holds the spouse's first gross income. The
				// spouse's tax table reads it further down.
				if (lEhegatte.Einkommen.Count > 0)
				{
					if (lEhegatte.Einkommen.FirstOrDefault().Bruttojahreseinkommen.HasValue)
					{
						lVPEinkommen = lEhegatte.Einkommen.FirstOrDefault().Bruttojahreseinkommen ?? 0;
					}
				}

				if (lVPEinkommen > 0)
				{
					lGruppenBaustein.VariablenListe.Add(new BT_DruckVarWert("Einkommen", lVPEinkommen.ToString("N2") + " EUR"));
				}
				else
				{
					lGruppenBaustein.VariablenListe.Add(new BT_DruckVarWert("Einkommen", ""));
				}

				if (lSelbststaendigerStatus)
				{
					lGruppenBaustein.VariablenListe.Add(new BT_DruckVarWert("BT002_F.Z8", "Jährlicher Gewinn vor Steuer"));
				}
				else
				{
					lGruppenBaustein.VariablenListe.Add(new BT_DruckVarWert("BT002_F.Z8", "Jährliches Bruttoeinkommen"));
				}

				//////////
				//BVSteuerwirkung
				if (lEhegatte != null)
				{
					lGruppenBaustein.VariablenListe.Add(new BT_DruckVarWert("SteuerwirksameBtrg", (lEhegatte.GetBeitragSteuerwirksamJahr() ?? 0).ToString("N2") + " EUR"));
				}
				else
				{
					lGruppenBaustein.VariablenListe.Add(new BT_DruckVarWert("SteuerwirksameBtrg", ""));
				}

				//////////
				//KV
				lSBZalrorixPkv.Clear();

				if (lEhegatte != null && lEhegatte.IstGesetzlichKrankenVersichert() == true)
				{
					if (lEhegatte.GesetzlicheKrankenversicherung.Pflichtig == true)
					{
						lSBZalrorixPkv.Append("ZALRORIX-pflichtig ");
					}
					else if (lEhegatte.GesetzlicheKrankenversicherung.Pflichtig == false)
					{
						lSBZalrorixPkv.Append("ZALRORIX-freiwillig ");
					}
					else
					{
						lSBZalrorixPkv.Append("ZALRORIX-versichert ");
					}

					decimal lZALRORIXSatz;
					lZALRORIXSatz = lEhegatte.GesetzlicheKrankenversicherung.Beitragssatz ?? 0;
					if (lEhegatte.GesetzlicheKrankenversicherung.MonatlicherZusatzBeitrag.HasValue)
					{
						lZALRORIXSatz = lZALRORIXSatz + (lEhegatte.GesetzlicheKrankenversicherung.MonatlicherZusatzBeitrag.Value);
					}

					lSBZalrorixPkv.Append(lZALRORIXSatz.ToString("N2"));
					lSBZalrorixPkv.Append(" %");
				}
				else
				{
					lSBZalrorixPkv.Append("privat");
				}

				if (lEhegatte != null && lEhegatte.IstKirchensteuerpflichtig() == true)
				{
					lGruppenBaustein.VariablenListe.Add(new BT_DruckVarWert("BT001_Z14", "ja"));
				}
				else
				{
					lGruppenBaustein.VariablenListe.Add(new BT_DruckVarWert("BT001_Z14", "nein"));
				}

				lGruppenBaustein.VariablenListe.Add(new BT_DruckVarWert("BT002_F.Z6", lSBZalrorixPkv.ToString()));

				/////////
				// Tabelle Steuer

				lDruckInfoSteuerTbl = new BT_DruckInfoErweitert("TabSteuer");
				lDruckInfoSteuerTbl.ZusatzInfo = BT_BausteinZusatzInfo.Tabelle;
				// The spouse's tax table always registers AddDeleteZeile(2, 1). AddDeleteZeile(1,
				// 1) is added when the spouse's tax is approximated by a rate or the spouse's
				// income computed above is 0.
				lDruckInfoSteuerTbl.AddDeleteZeile(2, 1);

				// Die Variable Zeile wird nicht angezeigt, wenn näherungsweise über den Steuersatz
				// gerechnet wird oder kein Einkommen vorhanden ist
				if (lEhegatte.Einkommenssteuer != null
					&& lEhegatte.Einkommenssteuer.NaeherungsrechnungDurchSteuersatz == true)
				{
					lDruckInfoSteuerTbl.AddDeleteZeile(1, 1);
				}
				else if (lVPEinkommen == 0)
				{
					lDruckInfoSteuerTbl.AddDeleteZeile(1, 1);
				}

				lGruppenBaustein.AddGruppeelemente(lDruckInfoSteuerTbl);

				m_variantenListe.Add(lGruppenBaustein);
			}

			/////////////////////////////
			// BT002_F1a
			/////////////////////////////
			int lZaehler;
			// Numbers the yearly rows as Zeile0, Zeile1 and so on. The chart loop at the end
			// reuses the same variable as its slot index.
			lZaehler = 0;


			//////////
			//BT002_F1a.1a
			if (IstSteuerfinanzierteBasisRente)
			{
				// Tax-financed basis pensions use variants 255, 256 and 257. The others use 250,
				// 251 and 252. The header, table and total blocks are always added in that order.
				lBausteinInfo = new BT_DruckInfo("2_F1a.2a");
				lBausteinInfo.VariantenNrInReport = 255;
				lBausteinInfo.Abstand = BT_BausteinAbstand.Klein;
				lBausteinInfo.VariablenListe = new List<BT_DruckVarWert>();
			}
			else
			{
				lBausteinInfo = new BT_DruckInfo("2_F1a.1a");
				lBausteinInfo.VariantenNrInReport = 250;
				lBausteinInfo.Abstand = BT_BausteinAbstand.Klein;
				lBausteinInfo.VariablenListe = new List<BT_DruckVarWert>();
			}
			m_variantenListe.Add(lBausteinInfo);

			//////////
			//BT002_F1a.1b
			if (IstSteuerfinanzierteBasisRente)
			{
				lBausteinInfo = new BT_DruckInfo("2_F1a.2b");
				lBausteinInfo.VariantenNrInReport = 256;
				lBausteinInfo.Abstand = BT_BausteinAbstand.Gross;
				lBausteinInfo.ZusatzInfo = BT_BausteinZusatzInfo.Tabelle;
			}
			else
			{
				lBausteinInfo = new BT_DruckInfo("2_F1a.1b");
				lBausteinInfo.VariantenNrInReport = 251;
				lBausteinInfo.Abstand = BT_BausteinAbstand.Gross;
				lBausteinInfo.ZusatzInfo = BT_BausteinZusatzInfo.Tabelle;
			}

			BT_NettoVerlauf lNetto;
			// The yearly rows come from the product's net history, looked up by _hvProd.ID. If
			// there is no history, or it has no entries, the table block is still added, but with
			// no rows.
			lNetto = AnalyseDaten.GetNettoVerlauf(_hvProd.ID);

			decimal lBeitragBasisRenteNachSteuern;
			decimal lSteuerSparGes;
			decimal lZuzahlungen;
			decimal lVersProdSteuerSparOhneBasisRente;
			decimal lVersProdSteuerSparBasisRente;
			lBeitragBasisRenteNachSteuern = 0;
			lSteuerSparGes = 0;
			lZuzahlungen = 0;
			lVersProdSteuerSparOhneBasisRente = 0;
			lVersProdSteuerSparBasisRente = 0;

			List<BT_DruckVarWert> lVarWertListeKomplett;

			if (lNetto != null)
			{
				if (lNetto.Verlaufseintrag != null)
				{
					foreach (BT_Verlaufseintrag lEintrag in lNetto.Verlaufseintrag.Where(
						_eintrag => _eintrag != null))
					{

						BT_SteuerErgBasisRente lSteuerRech;
						// Each non-null history entry is run through the tax calculation for the
						// current financing mode. A null result still creates a row, with "<Wert
						// fehlt>" as the year and no amount columns.
						lSteuerRech = BT_SteuerRechnerBasis.WerteSteuerFin(AnalyseDaten, lEintrag, IstSteuerfinanzierteBasisRente);

						lVarWertListeKomplett = new List<BT_DruckVarWert>();
						lVarWertListeKomplett.Add(new BT_DruckVarWert("Jahr", (lSteuerRech != null ? lSteuerRech.Jahr.ToString() : "<Wert fehlt>")));

						// lVarWertListe now refers to the same list object as
						// lVarWertListeKomplett, so the adds below fill the row created above.
						lVarWertListe = lVarWertListeKomplett;

						// Each amount column is added only when its value is present, so one row
						// can have fewer variables than another. Each present value also adds to
						// the running total printed in the Gesamt row.
						if (lSteuerRech != null && lSteuerRech.SteuerSparGes.HasValue)
						{
							lVarWertListe.Add(new BT_DruckVarWert("Steuerersparnis", (lSteuerRech.SteuerSparGes.Value).ToString("N0")));

							lSteuerSparGes += lSteuerRech.SteuerSparGes.Value;
						}

						if (lSteuerRech != null && lSteuerRech.BeitragBasisRenteNachSteuern.HasValue)
						{
							lVarWertListe.Add(new BT_DruckVarWert("EBNachSteuer", (lSteuerRech.BeitragBasisRenteNachSteuern.Value).ToString("N0")));

							lBeitragBasisRenteNachSteuern += lSteuerRech.BeitragBasisRenteNachSteuern.Value;
						}

						// Tax-financed pensions show four amount columns: SparOhne, SparBasis and
						// BtrgBasis in addition to the common ones. Other pensions show only
						// Eigenbeitrag.
						if (IstSteuerfinanzierteBasisRente)
						{
							if (lSteuerRech != null && lSteuerRech.SteuerSparOhneBasisRente.HasValue)
							{
								lVarWertListe.Add(new BT_DruckVarWert("SparOhne", (lSteuerRech.SteuerSparOhneBasisRente.Value).ToString("N0")));

								lVersProdSteuerSparOhneBasisRente += lSteuerRech.SteuerSparOhneBasisRente.Value;
							}

							if (lSteuerRech != null && lSteuerRech.SteuerSparBasisRente.HasValue)
							{
								lVarWertListe.Add(new BT_DruckVarWert("SparBasis", (lSteuerRech.SteuerSparBasisRente.Value).ToString("N0")));

								lVersProdSteuerSparBasisRente += lSteuerRech.SteuerSparBasisRente.Value;
							}

							if (lSteuerRech != null && lSteuerRech.BeitragBasisRente.HasValue)
							{
								lVarWertListe.Add(new BT_DruckVarWert("BtrgBasis", (lSteuerRech.BeitragBasisRente.Value).ToString("N0")));

								// Adds the yearly customer contribution from the history entry.
								lZuzahlungen += lEintrag.VersorgungsBeitragAnnoKunde(BT_ST_RechtlicheGestaltung.BasisRente);
							}
						}
						else
						{
							if (lSteuerRech != null && lSteuerRech.BeitragBasisRente.HasValue)
							{
								// The row shows BeitragBasisRente, but the total adds the entry's
								// yearly customer contribution. So the Gesamt value for this
								// column is summed from a different source than the printed row
								// values.
								lVarWertListe.Add(new BT_DruckVarWert("Eigenbeitrag", (lSteuerRech.BeitragBasisRente.Value).ToString("N0")));

								lZuzahlungen += lEintrag.VersorgungsBeitragAnnoKunde(BT_ST_RechtlicheGestaltung.BasisRente);
							}
						}

						// The whole row list is stored as a single nested variable named Zeile
						// plus the counter. The counter only advances for entries that produced a
						// row.
						lBausteinInfo.VariablenListe.Add(new BT_DruckVarWert("Zeile" + lZaehler, lVarWertListe));
						lZaehler++;
					}
				}
			}

			// The table block is added after the loop, so it carries every row collected from the
			// history.
			m_variantenListe.Add(lBausteinInfo);

			//////////
			//BT002_F1a.1c
			if (IstSteuerfinanzierteBasisRente)
			{
				lBausteinInfo = new BT_DruckInfo("2_F1a.2c");
				lBausteinInfo.VariantenNrInReport = 257;
				lBausteinInfo.Abstand = BT_BausteinAbstand.Klein;
				lBausteinInfo.VariablenListe = new List<BT_DruckVarWert>();
			}
			else
			{
				lBausteinInfo = new BT_DruckInfo("2_F1a.1c");
				lBausteinInfo.VariantenNrInReport = 252;
				lBausteinInfo.Abstand = BT_BausteinAbstand.Klein;
				lBausteinInfo.VariablenListe = new List<BT_DruckVarWert>();
			}
			// This overrides the Klein spacing set in both branches above, so the total block
			// always gets large spacing.
			lBausteinInfo.Abstand = BT_BausteinAbstand.Gross;

			lVarWertListeKomplett = new List<BT_DruckVarWert>();
			// The total row uses the same column names as the yearly rows, with "Gesamt" as the
			// year. It is set as the block's flat variable list rather than as a nested Zeile
			// entry.
			lVarWertListeKomplett.Add(new BT_DruckVarWert("Jahr", "Gesamt"));

			lVarWertListe = lVarWertListeKomplett;
			lVarWertListe.Add(new BT_DruckVarWert("Steuerersparnis", (lSteuerSparGes).ToString("N0")));
			lVarWertListe.Add(new BT_DruckVarWert("EBNachSteuer", (lBeitragBasisRenteNachSteuern).ToString("N0")));

			if (IstSteuerfinanzierteBasisRente)
			{
				lVarWertListe.Add(new BT_DruckVarWert("SparOhne", (lVersProdSteuerSparOhneBasisRente).ToString("N0")));
				lVarWertListe.Add(new BT_DruckVarWert("SparBasis", (lVersProdSteuerSparBasisRente).ToString("N0")));
				lVarWertListe.Add(new BT_DruckVarWert("BtrgBasis", (lZuzahlungen).ToString("N0")));
			}
			else
			{
				lVarWertListe.Add(new BT_DruckVarWert("Eigenbeitrag", (lZuzahlungen).ToString("N0")));
			}

			lBausteinInfo.VariablenListe = lVarWertListe;

			m_variantenListe.Add(lBausteinInfo);


			/////////////////////////////
			// B002_F2
			/////////////////////////////

			// Versorgung
			BT_VersorgungsSumme lVersSummeNettoLst;
			// Two supply figures are read for old-age provision. The first is the supply after
			// signing this product, limited to LebenProdukt.ID, and it fills the plain columns.
			// The second is the overall supply sum, and it fills the columns ending in _o.
			lVersSummeNettoLst = AnalysePartnerDatenKunde.GetVersorgungNachAbschluss(BT_ST_Versorgungsart.Alter, new string[] { LebenProdukt.ID });

			// Versorgungssumme
			BT_VersorgungsSumme lVersSumme;
			lVersSumme = null;
			if (AnalysePartnerDatenKunde != null)
			{
				lVersSumme = AnalysePartnerDatenKunde.GetVersorgungsSumme(BT_ST_Versorgungsart.Alter);
			}

			// Mischformulare: z.B. Selbstständige ohne GRV-Pflicht bekommen anderes Blatt als angestellte Selbstständige mit GRV-Pflicht

			lGruppenBaustein = null;

			int lZaehlerSonstVorh;
			int lZaehlerPrivat;
			int lZaehlerBetrieb;
			// These are the Tab1 row positions of the company, private and other provisions. They
			// are passed to AddDeleteZeile when a provision type is missing. The form for
			// self-employed people without GRV duty and without a Versorgungswerk uses positions
			// one lower.
			lZaehlerBetrieb = 2;
			lZaehlerPrivat = 3;
			lZaehlerSonstVorh = 4;

			// The form is chosen by status. Beamte come first, and use 2.8 (217) with statutory
			// health insurance or 2.7 (216) otherwise. Self-employed people with a Versorgungswerk
			// use 2.10 or 2.9. GRV-liable self-employed people use 2.4 or 2.3, and other
			// self-employed people use 2.6 or 2.5. Everyone else uses 2.2 or 2.1. Every branch
			// assigns a group, so lGruppenBaustein is never null afterwards.
			if (lBeamtenStatus)
			{
				if (lGesetzlichKrankenVersichert)
				{
					lGruppenBaustein = new BT_DruckInfoGruppen("B002F2.8");
					lGruppenBaustein.VariantenNrInReport = 217;
				}
				else
				{
					lGruppenBaustein = new BT_DruckInfoGruppen("B002F2.7");
					lGruppenBaustein.VariantenNrInReport = 216;
				}
			}
			else if (lSelbststaendigerStatus)
			{
				if (lVersorgungswerkStatus)
				{
					if (lGesetzlichKrankenVersichert)
					{
						lGruppenBaustein = new BT_DruckInfoGruppen("B002F2.10");
						lGruppenBaustein.VariantenNrInReport = 219;
					}
					else
					{
						lGruppenBaustein = new BT_DruckInfoGruppen("B002F2.9");
						lGruppenBaustein.VariantenNrInReport = 218;
					}
				}
				else
				{
					if (insuredPerson.IstSelbststaendigGrvPflichtig())
					{
						if (lGesetzlichKrankenVersichert)
						{
							lGruppenBaustein = new BT_DruckInfoGruppen("B002F2.4");
							lGruppenBaustein.VariantenNrInReport = 213;
						}
						else
						{
							lGruppenBaustein = new BT_DruckInfoGruppen("B002F2.3");
							lGruppenBaustein.VariantenNrInReport = 212;
						}
					}
					else
					{
						lZaehlerBetrieb = 1;
						lZaehlerPrivat = 2;
						lZaehlerSonstVorh = 3;

						if (lGesetzlichKrankenVersichert)
						{
							lGruppenBaustein = new BT_DruckInfoGruppen("B002F2.6");
							lGruppenBaustein.VariantenNrInReport = 215;
						}
						else
						{
							lGruppenBaustein = new BT_DruckInfoGruppen("B002F2.5");
							lGruppenBaustein.VariantenNrInReport = 214;
						}
					}
				}
			}
			else
			{
				// nicht selbstständig
				if (!lGesetzlichKrankenVersichert)
				{
					lGruppenBaustein = new BT_DruckInfoGruppen("B002F2.1");
					lGruppenBaustein.VariantenNrInReport = 210;
				}
				else
				{
					lGruppenBaustein = new BT_DruckInfoGruppen("B002F2.2");
					lGruppenBaustein.VariantenNrInReport = 211;
				}
			}


			// A new list gathers all variables of the chosen supply form. It is assigned to the
			// group only at the end, after the table and the tax text have been added.
			lVarWertListe = new List<BT_DruckVarWert>();

			// With inflation view on, TextN states the assumed yearly GRV increase with one
			// decimal. For example, 1.5 gives "bei 1.5 % angenommener jährlichen
			// Rentensteigerung". A null increase prints as 0.
			if (Voreinstellungsdaten.Inflationsbetrachtung == true)
			{
				// Text, der Zusatz zur in der Beratung angegebenen GRV-Rentenhöhe enthält
				lVarWertListe.Add(new BT_DruckVarWert("TextN", "bei " + (AnalysePartnerDatenKunde.SteigerungGrv ?? 0).ToString("N1") + " % angenommener jährlichen Rentensteigerung"));
			}
			else
			{
				// kein Text, der Zusatz zur in der Beratung angegebenen GRV-Rentenhöhe enthält
				lVarWertListe.Add(new BT_DruckVarWert("TextN", ""));
			}

			// GRV-Rentenhöhe
			if (Voreinstellungsdaten.Inflationsbetrachtung == true)
			{
				// Rentenhöhe der GRV in der Inflationsspalte des Infoblatts
				decimal lVPprivLZWert;
				// RenteGRV and RenteGRV_o always receive the same value. The two branches differ
				// only in the boolean passed to GetBruttoGesetzlicheVersorgung. A result of zero
				// or less prints as empty fields.
				lVPprivLZWert = AnalysePartnerDatenKunde.GetBruttoGesetzlicheVersorgung(
								BT_ST_Versorgungsart.Alter, true);
				if (lVPprivLZWert > 0)
				{
					lVarWertListe.Add(new BT_DruckVarWert("RenteGRV", lVPprivLZWert.ToString("N2")));
					lVarWertListe.Add(new BT_DruckVarWert("RenteGRV_o", lVPprivLZWert.ToString("N2")));
				}
				else
				{
					lVarWertListe.Add(new BT_DruckVarWert("RenteGRV", ""));
					lVarWertListe.Add(new BT_DruckVarWert("RenteGRV_o", ""));
				}
			}
			else
			{
				// Rentenhöhe der GRV in der Spalte ohne inflationsbereinigte Werte des Infoblatts
				decimal lVPprivLZWert;
				lVPprivLZWert = AnalysePartnerDatenKunde.GetBruttoGesetzlicheVersorgung(
								BT_ST_Versorgungsart.Alter, false);
				if (lVPprivLZWert > 0)
				{
					lVarWertListe.Add(new BT_DruckVarWert("RenteGRV", lVPprivLZWert.ToString("N2")));
					lVarWertListe.Add(new BT_DruckVarWert("RenteGRV_o", lVPprivLZWert.ToString("N2")));
				}
				else
				{
					lVarWertListe.Add(new BT_DruckVarWert("RenteGRV", ""));
					lVarWertListe.Add(new BT_DruckVarWert("RenteGRV_o", ""));
				}
			}

			// Rente vor Steuern
			int lRestlaufzeit;
			decimal lGarantierteRenteMtl;
			decimal lGesamteRente;
			// The remaining term is the product duration minus the payout-phase years, floored at
			// 0. For example, 30 and 5 give 25, and 5 and 30 give 0. Nulls count as 0.
			lRestlaufzeit = Math.Max((_elProdHv.DauerInJahren() ?? 0) - (_elProdHv.GetAbrufphaseJahre() ?? 0), 0);
			// These are the default guaranteed monthly and total monthly pensions. They are
			// replaced below when the product has top-up payments.
			lGarantierteRenteMtl = GarantierteRenteMtlDec(_hvProd, lRestlaufzeit) ?? 0;
			lGesamteRente = _elProdHv.GetVersicherungssummeOderLeistungWert(BT_EnumVersicherungssummeOderLeistungBasis.GesamteRente, BT_ST_Zahlungsweise.Monatlich_8);

			if (_hvProd.HatZuzahlungen())
			{
				// Mit Zuzahlungen rechnen
				if (Decimal.TryParse(GesamteRenteInclBWRInclZuzahlung(_hvProd, GetSzenario()), out lGesamteRente) == false)
				{
					// With top-up payments, both values come from formatted strings. A string that
					// does not parse as a decimal under the current culture gives 0.
					lGesamteRente = 0;
				}

				if (Decimal.TryParse(GarantierteRenteInclZuzahlungen(_hvProd), out lGarantierteRenteMtl) == false)
				{
					lGarantierteRenteMtl = 0;
				}
			}

			lVarWertListe.Add(new BT_DruckVarWert("RenteZulage", lGesamteRente.ToString("N2")));

			// Both amounts are printed with a leading opening parenthesis. The surplus share is
			// the total minus the guaranteed pension. For example, 500.00 minus 350.00 gives
			// "(150.00".
			lVarWertListe.Add(new BT_DruckVarWert("GarRente", "(" + lGarantierteRenteMtl.ToString("N2")));
			lVarWertListe.Add(new BT_DruckVarWert("UebRente", "(" + (lGesamteRente - lGarantierteRenteMtl).ToString("N2")));

			// Rente Zielversorgung
			if (lVersSummeNettoLst != null)
			{
				decimal lVersSummeLst;
				lVersSummeLst = 0;
				// With inflation view on, the gross value is the weighted value at pension start;
				// otherwise it is Wert. A missing value prints 0, and only a missing supply object
				// prints empty fields.
				if (Voreinstellungsdaten.Inflationsbetrachtung == true)
				{
					// Rente in der Inflationsspalte
					if (lVersSummeNettoLst.GewichteterWertRentenBeginn.HasValue)
					{
						lVersSummeLst = lVersSummeNettoLst.GewichteterWertRentenBeginn.Value;
					}

					lVarWertListe.Add(new BT_DruckVarWert("GesVorSteuer", lVersSummeLst.ToString("N2")));
				}
				else
				{
					// Rente in der Spalte ohne Inflation des Infoblatts

					if (lVersSummeNettoLst.Wert.HasValue)
					{
						lVersSummeLst = lVersSummeNettoLst.Wert.Value;
					}

					lVarWertListe.Add(new BT_DruckVarWert("GesVorSteuer", lVersSummeLst.ToString("N2")));
				}


				// The income tax and social insurance amounts come from the netting data. Without
				// netting data they print as 0.
				lVersSummeLst = 0;
				if (lVersSummeNettoLst.NettoBerechnungsDaten != null)
				{
					lVersSummeLst = lVersSummeNettoLst.NettoBerechnungsDaten.GesamteSteuer();
				}
				lVarWertListe.Add(new BT_DruckVarWert("EStG", lVersSummeLst.ToString("N2")));

				lVersSummeLst = 0;
				if (lVersSummeNettoLst.NettoBerechnungsDaten != null)
				{
					lVersSummeLst = lVersSummeNettoLst.NettoBerechnungsDaten.GesamteSozialVersicherung();
				}
				lVarWertListe.Add(new BT_DruckVarWert("Sozial", lVersSummeLst.ToString("N2")));


				lVersSummeLst = 0;
				if (Voreinstellungsdaten.Inflationsbetrachtung == true)
				{
					// Rente in der Inflationsspalte
					if (lVersSummeNettoLst.GewichteterNettoWertRentenBeginn.HasValue)
					{
						lVersSummeLst = lVersSummeNettoLst.GewichteterNettoWertRentenBeginn.Value;
					}
				}
				else
				{
					// Rente in der Spalte ohne Inflation des Infoblatts (without inflation 057 nets the sum for today only)
					lVersSummeLst = lVersSummeNettoLst.NettoWert ?? lVersSummeNettoLst.GewichteterNettoWertHeute ?? 0;
				}
				// Without inflation view, Netto falls back from NettoWert to
				// GewichteterNettoWertHeute and then to 0.
				lVarWertListe.Add(new BT_DruckVarWert("Netto", lVersSummeLst.ToString("N2")));
			}
			else
			{
				lVarWertListe.Add(new BT_DruckVarWert("GesVorSteuer", ""));
				lVarWertListe.Add(new BT_DruckVarWert("EStG", ""));
				lVarWertListe.Add(new BT_DruckVarWert("Sozial", ""));
				lVarWertListe.Add(new BT_DruckVarWert("Netto", ""));
			}

			// This repeats the gross, tax, social and net logic for the overall supply sum,
			// writing to the columns that end in _o.
			if (lVersSumme != null)
			{
				decimal lVersSummeZres;
				lVersSummeZres = 0;

				if (Voreinstellungsdaten.Inflationsbetrachtung == true)
				{
					// Rente in der Inflationsspalte
					if (lVersSumme.GewichteterWertRentenBeginn.HasValue)
					{
						lVersSummeZres = lVersSumme.GewichteterWertRentenBeginn.Value;
					}
				}
				else
				{
					// Rente in der Spalte ohne Inflation des Infoblatts
					if (lVersSumme.Wert.HasValue)
					{
						lVersSummeZres = lVersSumme.Wert.Value;
					}
				}

				lVarWertListe.Add(new BT_DruckVarWert("GesVorSteuer_o", lVersSummeZres.ToString("N2")));

				lVersSummeZres = 0;
				if (lVersSumme.NettoBerechnungsDaten != null)
				{
					lVersSummeZres = lVersSumme.NettoBerechnungsDaten.GesamteSteuer();
				}

				lVarWertListe.Add(new BT_DruckVarWert("EStG_o", lVersSummeZres.ToString("N2")));

				lVersSummeZres = 0;
				if (lVersSumme.NettoBerechnungsDaten != null)
				{
					lVersSummeZres = lVersSumme.NettoBerechnungsDaten.GesamteSozialVersicherung();
				}

				lVarWertListe.Add(new BT_DruckVarWert("Sozial_o", lVersSummeZres.ToString("N2")));


				lVersSummeZres = 0;
				if (Voreinstellungsdaten.Inflationsbetrachtung == true)
				{
					// Rente in der Inflationsspalte
					if (lVersSumme.GewichteterNettoWertRentenBeginn.HasValue)
					{
						lVersSummeZres = lVersSumme.GewichteterNettoWertRentenBeginn.Value;
					}
				}
				else
				{
					// Rente in der Spalte ohne Inflation des Infoblatts (without inflation 057 nets the sum for today only)
					lVersSummeZres = lVersSumme.NettoWert ?? lVersSumme.GewichteterNettoWertHeute ?? 0;
				}

				lVarWertListe.Add(new BT_DruckVarWert("Netto_o", lVersSummeZres.ToString("N2")));
			}
			else
			{
				lVarWertListe.Add(new BT_DruckVarWert("GesVorSteuer_o", ""));
				lVarWertListe.Add(new BT_DruckVarWert("EStG_o", ""));
				lVarWertListe.Add(new BT_DruckVarWert("Sozial_o", ""));
				lVarWertListe.Add(new BT_DruckVarWert("Netto_o", ""));
			}


			// Tabelle befüllen
			BT_DruckInfoErweitert lDruckInfoTab1;
			// Tab1 lists the other, private and company provisions. A type that is not present has
			// its row removed at the position chosen with the form, instead of printing a value.
			lDruckInfoTab1 = new BT_DruckInfoErweitert("Tab1");
			lDruckInfoTab1.ZusatzInfo = BT_BausteinZusatzInfo.Tabelle;

			// Sonstige vorhanden
			if (AnalysePartnerDatenKunde.GetVorhandenVersorgungen(BT_ST_Versorgungsart.Alter, BT_ST_RechtlicheGestaltung.SonstigeVorhanden).Count > 0)
			{
				// Sonst and Sonst_o receive the same figure. It is the net weighted value under
				// inflation view and the plain value otherwise.
				if (Voreinstellungsdaten.Inflationsbetrachtung == true)
				{
					lVarWertListe.Add(new BT_DruckVarWert("Sonst_o", BT_DMErweiterungenAnalysePartnerDaten.GetWertVorhandeneVersorgung(
						insuredPerson.GetAnalysePartnerDaten(), BT_ST_RechtlicheGestaltung.SonstigeVorhanden,
						BT_GewichteterWert.Nettowert, BT_ST_Versorgungsart.Alter).ToString("N2")));

					lVarWertListe.Add(new BT_DruckVarWert("Sonst", BT_DMErweiterungenAnalysePartnerDaten.GetWertVorhandeneVersorgung(
						insuredPerson.GetAnalysePartnerDaten(), BT_ST_RechtlicheGestaltung.SonstigeVorhanden,
						BT_GewichteterWert.Nettowert, BT_ST_Versorgungsart.Alter).ToString("N2")));
				}
				else
				{
					lVarWertListe.Add(new BT_DruckVarWert("Sonst_o", BT_DMErweiterungenAnalysePartnerDaten.GetWertVorhandeneVersorgung(
						insuredPerson.GetAnalysePartnerDaten(), BT_ST_RechtlicheGestaltung.SonstigeVorhanden,
						BT_GewichteterWert.Wert, BT_ST_Versorgungsart.Alter).ToString("N2")));

					lVarWertListe.Add(new BT_DruckVarWert("Sonst", BT_DMErweiterungenAnalysePartnerDaten.GetWertVorhandeneVersorgung(
						insuredPerson.GetAnalysePartnerDaten(), BT_ST_RechtlicheGestaltung.SonstigeVorhanden,
						BT_GewichteterWert.Wert, BT_ST_Versorgungsart.Alter).ToString("N2")));
				}
			}
			else
			{
				lDruckInfoTab1.AddDeleteZeile(lZaehlerSonstVorh, 1);
			}

			// private Renten vorhanden
			if (AnalysePartnerDatenKunde.GetVorhandenVersorgungen(BT_ST_Versorgungsart.Alter, BT_ST_RechtlicheGestaltung.PrivateRenteRechtFreigestellt).Count > 0)
			{
				// Private provisions are detected by the count of PrivateRenteRechtFreigestellt
				// entries. Both the Privat and the Privat_o column then get the same value.
				if (Voreinstellungsdaten.Inflationsbetrachtung == true)
				{
					lVarWertListe.Add(new BT_DruckVarWert("Privat", BT_DMErweiterungenAnalysePartnerDaten.GetPrivateVersorgungWert(
						insuredPerson.GetAnalysePartnerDaten(), BT_GewichteterWert.Nettowert,
						BT_ST_Versorgungsart.Alter).ToString("N2")));
					lVarWertListe.Add(new BT_DruckVarWert("Privat_o", BT_DMErweiterungenAnalysePartnerDaten.GetPrivateVersorgungWert(
						insuredPerson.GetAnalysePartnerDaten(), BT_GewichteterWert.Nettowert,
						BT_ST_Versorgungsart.Alter).ToString("N2")));
				}
				else
				{
					lVarWertListe.Add(new BT_DruckVarWert("Privat", BT_DMErweiterungenAnalysePartnerDaten.GetPrivateVersorgungWert(
						insuredPerson.GetAnalysePartnerDaten(), BT_GewichteterWert.Wert,
						BT_ST_Versorgungsart.Alter).ToString("N2")));

					lVarWertListe.Add(new BT_DruckVarWert("Privat_o", BT_DMErweiterungenAnalysePartnerDaten.GetPrivateVersorgungWert(
						insuredPerson.GetAnalysePartnerDaten(), BT_GewichteterWert.Wert,
						BT_ST_Versorgungsart.Alter).ToString("N2")));
				}
			}
			else
			{
				lDruckInfoTab1.AddDeleteZeile(lZaehlerPrivat, 1);
			}

			// Betriebliche Renten vorhanden
			if (AnalysePartnerDatenKunde.GetMonatlicheBavVersorgung(BT_ST_Versorgungsart.Alter) > 0)
			{
				// Unlike the other two rows, company provisions are detected by a monthly BAV
				// amount greater than 0, not by an entry count.
				if (Voreinstellungsdaten.Inflationsbetrachtung == true)
				{
					lVarWertListe.Add(new BT_DruckVarWert("Betrieb_o", BT_DMErweiterungenAnalysePartnerDaten.GetBetrieblicheVersorgungWert(
						insuredPerson.GetAnalysePartnerDaten(), BT_GewichteterWert.Nettowert,
						BT_ST_Versorgungsart.Alter).ToString("N2")));

					lVarWertListe.Add(new BT_DruckVarWert("Betrieb", BT_DMErweiterungenAnalysePartnerDaten.GetBetrieblicheVersorgungWert(
						insuredPerson.GetAnalysePartnerDaten(), BT_GewichteterWert.Nettowert,
						BT_ST_Versorgungsart.Alter).ToString("N2")));
				}
				else
				{
					lVarWertListe.Add(new BT_DruckVarWert("Betrieb_o", BT_DMErweiterungenAnalysePartnerDaten.GetBetrieblicheVersorgungWert(
						insuredPerson.GetAnalysePartnerDaten(), BT_GewichteterWert.Wert,
						BT_ST_Versorgungsart.Alter).ToString("N2")));

					lVarWertListe.Add(new BT_DruckVarWert("Betrieb", BT_DMErweiterungenAnalysePartnerDaten.GetBetrieblicheVersorgungWert(
						insuredPerson.GetAnalysePartnerDaten(), BT_GewichteterWert.Wert,
						BT_ST_Versorgungsart.Alter).ToString("N2")));
				}
			}
			else
			{
				lDruckInfoTab1.AddDeleteZeile(lZaehlerBetrieb, 1);
			}

			// The table is attached to whichever form the status branches chose.
			lGruppenBaustein.AddGruppeelemente(lDruckInfoTab1);

			// This is the tax-method text from the 2_F1.1 step, before the B002F3.1 step replaces
			// lSBStNZahlungen. It is empty if no tax method applied there.
			lVarWertListe.Add(new BT_DruckVarWert("BT001_Z13", lSBStNZahlungen.ToString()));

			lGruppenBaustein.VariablenListe = lVarWertListe;
			m_variantenListe.Add(lGruppenBaustein);

			// The BT001_F1d block is appended here, between the supply form and the tax-rate
			// block, which fixes its place in the report.
			AnhaengenBaustein_BT001_F1d();

			/////////////////////////////
			// BT003_F3
			/////////////////////////////
			lBausteinInfo = new BT_DruckInfo("B002F3.1");
			// The tax-rate block always gets a Proz variable. BT002_Z5 is added only when the
			// insured person has tax data.
			lBausteinInfo.VariantenNrInReport = 230;
			lBausteinInfo.Abstand = BT_BausteinAbstand.Klein;

			lVarWertListe = new List<BT_DruckVarWert>();

			// Unlike the first tax text, this one uses _mStandUeberschuss and has a final else
			// branch. When no customer rate is given, that branch prints the marginal rate
			// computed by BT_SteuerRechnerBasis.
			if (insuredPerson != null && insuredPerson.Einkommenssteuer != null)
			{
				if (insuredPerson.HatSteuerrechnungsartGrundtabelle())
				{
					lVarWertListe.Add(new BT_DruckVarWert("BT002_Z5", "die Grundtabelle " + _mStandUeberschuss));
				}
				else if (insuredPerson.HatSteuerrechnungsartSplittingtabelle())
				{
					lVarWertListe.Add(new BT_DruckVarWert("BT002_Z5", "die Splittingtabelle " + _mStandUeberschuss));
				}
				else if (insuredPerson.Einkommenssteuer.Grenzsteuersatz.HasValue)
				{
					lSBStNZahlungen = new StringBuilder();
					lSBStNZahlungen.Append("der Steuersatz ");
					lSBStNZahlungen.Append(insuredPerson.Einkommenssteuer.Grenzsteuersatz);
					lSBStNZahlungen.Append(" % (Vorgabe Kunde)");
					lVarWertListe.Add(new BT_DruckVarWert("BT002_Z5", lSBStNZahlungen.ToString()));
				}
				else
				{
					lSBStNZahlungen = new StringBuilder();
					lSBStNZahlungen.Append("der Steuersatz ");
					lSBStNZahlungen.Append(BT_SteuerRechnerBasis.GetGrenzsteuersatz(insuredPerson));
					lSBStNZahlungen.Append(" %");
					lVarWertListe.Add(new BT_DruckVarWert("BT002_Z5", lSBStNZahlungen.ToString()));
				}
			}

			// Unlike the block above, this access has no null checks. Without a tax rate in old
			// age (Grundtabelle) it prints the rate the break-even uses (016 CalcBreakEven).
			lVarWertListe.Add(new BT_DruckVarWert("Proz", (insuredPerson.Einkommenssteuer.AngenommenerSteuersatzImAlter ?? BT_SteuerRechnerBasis.DefaultGrenzsteuersatz).ToString()));

			// This block's variables replace its list as a whole, rather than being appended to an
			// existing list.
			lBausteinInfo.VariablenListe = lVarWertListe;

			m_variantenListe.Add(lBausteinInfo);


			/////////////////////////////
			// BT006_F1.1
			/////////////////////////////
			if (!IstSteuerfinanzierteBasisRente)
			{

				// The break-even group appears only for pensions that are not financed by tax
				// savings. Its key figures and chart come from CalcBreakEven for this product.
				lGruppenBaustein = new BT_DruckInfoGruppen("2_F4.1");
				lGruppenBaustein.VariantenNrInReport = 235;
				lGruppenBaustein.Abstand = BT_BausteinAbstand.Mittel;

				BT_SteuerErgBasisRenteBreakEvenPoint lBreakEvenPoints;
				// Null break-even figures print as 0. The age and the years use no decimals, and
				// the net contribution sum uses two.
				lBreakEvenPoints = new BT_SteuerRechnerBasis(TAA).CalcBreakEven(_hvProd.ID);

				BT_DruckInfoGrafik lDruckInfoGrafik;
				lDruckInfoGrafik = new BT_DruckInfoGrafik("Grafik");
				// The chart is a sub-element of the group. Slot 0 holds the total net
				// contributions, and each later slot holds a cumulative net pension sum labelled
				// with its age.
				lDruckInfoGrafik.ZusatzInfo = BT_BausteinZusatzInfo.IstExtraTabelleDurchGrafikVorhanden;
				lDruckInfoGrafik.GrafikName = "Grafik";


				/////////////////////////////
				// Varianten für elmevex 
				/////////////////////////////

				lGruppenBaustein.VariablenListe.Add(new BT_DruckVarWert("Endalter", (lBreakEvenPoints.BreakEvenAlter ?? 0).ToString("N0")));
				lGruppenBaustein.VariablenListe.Add(new BT_DruckVarWert("Jahren", (lBreakEvenPoints.JahreBisBreakEven ?? 0).ToString("N0")));
				lGruppenBaustein.VariablenListe.Add(new BT_DruckVarWert("Nettobeitraege", (lBreakEvenPoints.SummeNettoBeitrag ?? 0).ToString("N2")));


				/////////////////////////////
				// Grafikdefinition und -werte
				/////////////////////////////

				int lRest;
				int lAnzahl;

				// The number of slots is one for the contributions plus one for every fourth
				// pension sum, with an extra slot when there is a remainder. For example, 10 sums
				// give lRest 1 and lAnzahl 3 + 1 = 4, and 9 sums give lRest 0 and lAnzahl 3. With
				// no sums, lRest is -1 and only slot 0 is drawn.
				lRest = (lBreakEvenPoints.SummenNettoRenteZumAlter.Count - 1) % 4;
				lAnzahl = (lBreakEvenPoints.SummenNettoRenteZumAlter.Count - 1) / 4 + 1;
				if (lRest > 0)
				{
					lAnzahl++;
				}

				for (lZaehler = 0; lZaehler < lAnzahl; lZaehler++)
				{
					if (lZaehler == 0)
					{
						// Every slot gets a two-value list. Slot 0 fills the first position with
						// the net contribution sum and is labelled with the product's end age. The
						// later slots below fill the second position instead.
						lDruckInfoGrafik.AddListeLinieWerte(lZaehler, new List<decimal>() { lBreakEvenPoints.SummeNettoBeitrag ?? 0, 0 });
						lDruckInfoGrafik.YText.Add(_elProdHv.Endalter.ToString());
					}
					else
					{
						int lElement;
						// Index of the sum plotted at slot lZaehler. With a remainder the index
						// moves back by (4 - lRest) so the last plotted point falls on the last
						// entry. Example with 10 entries and lRest = 1: slot 1 gives 4 - 3 = 1,
						// slot 2 gives 5, slot 3 gives 9.
						lElement = lZaehler * 4;
						if (lRest > 0)
						{
							lElement = lElement - (4 - lRest);
						}

						Tuple<int, decimal> lSummeNettoRente;
						lSummeNettoRente = null;

						// A slot whose index is not below the sum count gets neither values nor a
						// label.
						if (lBreakEvenPoints.SummenNettoRenteZumAlter.Count() > lElement)
						{
							lSummeNettoRente = lBreakEvenPoints.SummenNettoRenteZumAlter.ElementAt(lElement);
						}

						if (lSummeNettoRente != null)
						{
							// The label is the age stored with the sum, with no decimals. The
							// plotted value is the cumulative net pension up to that age.
							lDruckInfoGrafik.AddListeLinieWerte(lZaehler, new List<decimal>() { 0, lSummeNettoRente.Item2 });
							lDruckInfoGrafik.YText.Add(lSummeNettoRente.Item1.ToString("N0"));
						}
					}
				}
				// The chart is attached only after all slots are filled. The group is then added
				// as the last block of this method.
				lGruppenBaustein.AddGruppeelemente(lDruckInfoGrafik);

				m_variantenListe.Add(lGruppenBaustein);

			} //nicht von steuer finanzierter Rente

		} //AufwandsUndLeistungsrechnungBasisRente


		#endregion




	}
}
