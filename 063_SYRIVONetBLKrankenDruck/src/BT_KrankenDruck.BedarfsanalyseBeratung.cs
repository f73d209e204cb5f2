/*
 * Builds the print blocks for one insured person's needs analysis: a header block with number,
 * name and a checkbox and, when the wish value is missing or zero, a second block of figures taken
 * from WerteVersorgungsluecke. The checkbox value comes from the first BT_GrundContra with ArtID
 * 20 in the recommendation, and that value decides whether the detail block is added. When it is,
 * the header and the detail block are marked as the first and last block of one group. The detail
 * block's template and report variant depend on IstVollversicherung and IstAngestellt. werteListe,
 * varWert and druckInf are class members used as working state, so after a call they hold the last
 * block built.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using SYRIVO.Net.BL.Benutzerverwaltung;
using SYRIVO.Net.BL.SteuerRechner;
using SYRIVO.Net.BL.KrankenBasis;
using SYRIVO.Net.Global;
using DM = SYRIVO.Net.DM;
using KrankenDM = SYRIVO.Net.DM.Bipro.Kranken;
using TDM = SYRIVO.Net.DM.Bipro.Tarifierung;
using PDM = SYRIVO.Net.DM.Bipro.Partner;
using DDM = SYRIVO.Net.DM.Druck;
using SYRIVO.Net.DM.Zendelio.Tarifierung;

namespace SYRIVO.Net.BL.KrankenDruck
{
	public partial class BT_KrankenDruck : BT_KrankenBasis
	{
		#region Helper

		/// <summary>
		/// Returns the blocks in print order. vpNrText is printed as Nr and is also the suffix of
		/// every form field name, so "1" gives BB_analyseWunschJN_1.
		/// </summary>
		private IEnumerable<DDM.BT_DruckInfo> ErzeugeVPBedarfsanalyseBeratung(KrankenDM.BT_KrankenProdukt krankenProdukt, 
			PDM.BT_Person person, BT_Empfehlung empfehlung, string nameVP, string vpNrText)
		{
			var listBausteine = new List<DDM.BT_DruckInfo>();
			// A person who is neither IstAngestellt nor IstSelbststaendigOhneGrvVersorgungswerk
			// gets no blocks at all, not even the header.
			if (!(person.IstAngestellt() || person.IstSelbststaendigOhneGrvVersorgungswerk())) return listBausteine;

			// Stays null when there is no recommendation, no matching reason or no Zustimmung, and
			// null is treated like 0 below.
			int? analyseWunsch = null;

			if (empfehlung != null)
			{
				// Only the first BT_GrundContra with ArtID 20 counts, and any later matches are
				// ignored.
				var grundContra = empfehlung.Grund.OfType<BT_GrundContra>().FirstOrDefault(g => (int?)g.ArtID == 20);
				if (grundContra != null)
				{
					if (grundContra.Zustimmung != null) analyseWunsch = Convert.ToInt32(grundContra.Zustimmung.Value);
				}
			}
			// These assignments go to class members, not locals, so each one replaces whatever an
			// earlier call left there.
			werteListe = new List<DDM.BT_DruckVarWert>
			{
				new DDM.BT_DruckVarWert("Nr", vpNrText),
				new DDM.BT_DruckVarWert("Name", nameVP)
			};
			// Printed as a checkbox, and FeldName ties it to a form field for this person only.
			varWert = new DDM.BT_DruckVarWert("analyseWunschJN", analyseWunsch)
				{
					Checkbox = true,
					FeldName = String.Format("BB_analyseWunschJN_{0}", vpNrText)
				};
			werteListe.Add(varWert);

			// The header uses variant 900 with large spacing, while the detail block below uses
			// variants 910 to 913 with no spacing.
			druckInf = new DDM.BT_DruckInfo("BT090B000", werteListe)
			{
				VariantenNrInReport = 900,
				Abstand = DDM.BT_BausteinAbstand.Gross
			};
			listBausteine.Add(druckInf);

			// A wish value that converts to 1 yields only the header, while 0 or a missing value
			// adds the figures block.
			if (analyseWunsch == null || analyseWunsch.Value == 0)
			{
				// The group flags are set on the header only in this branch, so a header printed
				// alone never opens a group; the detail block closes it.
				druckInf.ErsterBausteinInGruppe = true;
				druckInf.AnGruppeAnhaengen = true;

				werteListe = new List<DDM.BT_DruckVarWert>();
				// The calculation year is the product's start year, or the current year when no
				// start date is set.
				int jahr = (krankenProdukt.Beginn_DateTime != null) ?
					krankenProdukt.Beginn_DateTime.Value.Year :
					DateTime.Today.Year;

				decimal? jahrxx;
				// Each figure is read by its enum member's name from a fresh
				// WerteVersorgungsluecke call with the same person and year. A missing key leaves
				// the out value null.
				WerteVersorgungsluecke(person, jahr).TryGetValue(BT_KrankenBasis.BT_VersorgungsLueckeEnum.Jahr.ToString(), out jahrxx);
				// A missing header figure prints as an empty string, and "####" prints 2024 as
				// 2024 with no separators or decimals.
				varWert = new DDM.BT_DruckVarWert("Jahr", jahrxx == null ? String.Empty : jahrxx.Value.ToString("####"));
				werteListe.Add(varWert);

				decimal? grenzexx;
				WerteVersorgungsluecke(person, jahr).TryGetValue(BT_KrankenBasis.BT_VersorgungsLueckeEnum.Beitragsbemessungsgrenze.ToString(), out grenzexx);
				// Uses current-culture separators with two decimals, so 62100 prints as 62,100.00
				// in an English culture.
				varWert = new DDM.BT_DruckVarWert("Grenze", grenzexx == null ? String.Empty : grenzexx.Value.ToString("#,##0.00"));
				werteListe.Add(varWert);

				decimal? abzugbeix;
				WerteVersorgungsluecke(person, jahr).TryGetValue(BT_KrankenBasis.BT_VersorgungsLueckeEnum.SozialversicherungsabzugProzentMitKindern.ToString(), out abzugbeix);
				// The Prozent values get three decimals, so 1.5 prints as 1.500.
				varWert = new DDM.BT_DruckVarWert("AbzugMitK", abzugbeix == null ? String.Empty : abzugbeix.Value.ToString("#,##0.000"));
				werteListe.Add(varWert);

				decimal? abzugohne;
				WerteVersorgungsluecke(person, jahr).TryGetValue(BT_KrankenBasis.BT_VersorgungsLueckeEnum.SozialversicherungsabzugProzentOhneKinder.ToString(), out abzugohne);
				varWert = new DDM.BT_DruckVarWert("AbzugOhneK", abzugohne == null ? String.Empty : abzugohne.Value.ToString("#,##0.000"));
				werteListe.Add(varWert);

				// For Vollversicherung the template is BT091B002 for employees and BT091B003
				// otherwise; other products use BT091B000 or BT091B001.
				string baustein = (krankenProdukt.IstVollversicherung()) ?
					person.IstAngestellt() ? "BT091B002" : "BT091B003" :
					person.IstAngestellt() ? "BT091B000" : "BT091B001";

				// The only non-employees who reach this point are those that passed the
				// IstSelbststaendigOhneGrvVersorgungswerk check, and they get the yearly-income
				// branch.
				if (person.IstAngestellt())
				{
					decimal? mtlBrutto;
					WerteVersorgungsluecke(person, jahr).TryGetValue(BT_KrankenBasis.BT_VersorgungsLueckeEnum.BruttoeinkommenMonat.ToString(), out mtlBrutto);
					// Unlike the header figures, a missing detail figure becomes null rather than
					// an empty string. Every detail figure uses FeldBreite 200 and a FeldName
					// ending in vpNrText.
					varWert = new DDM.BT_DruckVarWert("mtlBrutto", mtlBrutto == null ? null : mtlBrutto.Value.ToString("#,##0.00"))
					{
						FeldBreite = 200,
						FeldName = String.Format("BB_mtlBrutto_{0}", vpNrText)
					};
					werteListe.Add(varWert);

					decimal? brutto70;
					WerteVersorgungsluecke(person, jahr).TryGetValue(BT_KrankenBasis.BT_VersorgungsLueckeEnum.BruttoeinkommenMonat70.ToString(), out brutto70);
					varWert = new DDM.BT_DruckVarWert("Brutto70", brutto70 == null ? null : brutto70.Value.ToString("#,##0.00"))
					{
						FeldBreite = 200,
						FeldName = String.Format("BB_Brutto70_{0}", vpNrText)
					};
					werteListe.Add(varWert);

					decimal? netto90;
					WerteVersorgungsluecke(person, jahr).TryGetValue(BT_KrankenBasis.BT_VersorgungsLueckeEnum.NettoeinkommenMonat90.ToString(), out netto90);
					varWert = new DDM.BT_DruckVarWert("Netto90", netto90 == null ? null : netto90.Value.ToString("#,##0.00"))
					{
						FeldBreite = 200,
						FeldName = String.Format("BB_Netto90_{0}", vpNrText)
					};
					werteListe.Add(varWert);

					decimal? niedrigsterWert;
					WerteVersorgungsluecke(person, jahr).TryGetValue(BT_KrankenBasis.BT_VersorgungsLueckeEnum.NiedrigsterWertAusRechengroessen.ToString(), out niedrigsterWert);
					varWert = new DDM.BT_DruckVarWert("niedrigsterWert", niedrigsterWert == null ? null : niedrigsterWert.Value.ToString("#,##0.00"))
					{
						FeldBreite = 200,
						FeldName = String.Format("BB_niedrigsterWert_{0}", vpNrText)
					};
					werteListe.Add(varWert);

					decimal? abzug;
					WerteVersorgungsluecke(person, jahr).TryGetValue(BT_KrankenBasis.BT_VersorgungsLueckeEnum.Sozialversicherungsabzug.ToString(), out abzug);
					varWert = new DDM.BT_DruckVarWert("Abzug", abzug == null ? null : abzug.Value.ToString("#,##0.00"))
					{
						FeldBreite = 200,
						FeldName = String.Format("BB_Abzug_{0}", vpNrText)
					};
					werteListe.Add(varWert);

					decimal? anspruchZALRORIX;
					WerteVersorgungsluecke(person, jahr).TryGetValue(BT_KrankenBasis.BT_VersorgungsLueckeEnum.Krankengeldanspruch.ToString(), out anspruchZALRORIX);
					varWert = new DDM.BT_DruckVarWert("anspruchZALRORIX", anspruchZALRORIX == null ? null : anspruchZALRORIX.Value.ToString("#,##0.00"))
					{
						FeldBreite = 200,
						FeldName = String.Format("BB_anspruchZALRORIX_{0}", vpNrText)
					};
					werteListe.Add(varWert);

					decimal? mtlNetto;
					WerteVersorgungsluecke(person, jahr).TryGetValue(BT_KrankenBasis.BT_VersorgungsLueckeEnum.NettoeinkommenMonat.ToString(), out mtlNetto);
					varWert = new DDM.BT_DruckVarWert("mtlNetto", mtlNetto == null ? null : mtlNetto.Value.ToString("#,##0.00"))
					{
						FeldBreite = 200,
						FeldName = String.Format("BB_mtlNetto_{0}", vpNrText)
					};
					werteListe.Add(varWert);

					decimal? anspruchZALRORIXMitWert;
					// Reads the AnspruchZALRORIX key a second time and prints it under the name
					// abzugZALRORIX, so both fields show the same amount.
					WerteVersorgungsluecke(person, jahr).TryGetValue(BT_KrankenBasis.BT_VersorgungsLueckeEnum.Krankengeldanspruch.ToString(), out anspruchZALRORIXMitWert);
					varWert = new DDM.BT_DruckVarWert("abzugZALRORIX", anspruchZALRORIXMitWert == null ? null : anspruchZALRORIXMitWert.Value.ToString("#,##0.00"))
					{
						FeldBreite = 200,
						FeldName = String.Format("BB_abzugZALRORIX_{0}", vpNrText)
					};
					werteListe.Add(varWert);

					decimal? mtlLuecke;
					WerteVersorgungsluecke(person, jahr).TryGetValue(BT_KrankenBasis.BT_VersorgungsLueckeEnum.Versorgungsluecke.ToString(), out mtlLuecke);
					varWert = new DDM.BT_DruckVarWert("mtlLuecke", mtlLuecke == null ? null : mtlLuecke.Value.ToString("#,##0.00"))
					{
						FeldBreite = 200,
						FeldName = String.Format("BB_mtlLuecke_{0}", vpNrText)
					};
					werteListe.Add(varWert);
				}
				else
				{

					// EinkuenfteJahr and EinkuenfteJahr70 use yearly keys but the same two-decimal
					// format as the monthly figures.
					decimal? einkuenfte;
					WerteVersorgungsluecke(person, jahr).TryGetValue(BT_KrankenBasis.BT_VersorgungsLueckeEnum.EinkuenfteJahr.ToString(), out einkuenfte);
					varWert = new DDM.BT_DruckVarWert("Einkuenfte", einkuenfte == null ? null : einkuenfte.Value.ToString("#,##0.00"))
					{
						FeldBreite = 200,
						FeldName = String.Format("BB_Einkuenfte_{0}", vpNrText)
					};
					werteListe.Add(varWert);

					decimal? einkuenfte70;
					WerteVersorgungsluecke(person, jahr).TryGetValue(BT_KrankenBasis.BT_VersorgungsLueckeEnum.EinkuenfteJahr70.ToString(), out einkuenfte70);
					varWert = new DDM.BT_DruckVarWert("Einkuenfte70", einkuenfte70 == null ? null : einkuenfte70.Value.ToString("#,##0.00"))
					{
						FeldBreite = 200,
						FeldName = String.Format("BB_Einkuenfte70_{0}", vpNrText)
					};
					werteListe.Add(varWert);

					decimal? mtlBedarf;
					WerteVersorgungsluecke(person, jahr).TryGetValue(BT_KrankenBasis.BT_VersorgungsLueckeEnum.VersorgungsbedarfMonat.ToString(), out mtlBedarf);
					varWert = new DDM.BT_DruckVarWert("mtlBedarf", mtlBedarf == null ? null : mtlBedarf.Value.ToString("#,##0.00"))
					{
						FeldBreite = 200,
						FeldName = String.Format("BB_mtlBedarf_{0}", vpNrText)
					};
					werteListe.Add(varWert);

					// Krankengeldanspruch and Versorgungsluecke use the same variable and field
					// names here as in the employee branch.
					decimal? anspruchZALRORIX;
					WerteVersorgungsluecke(person, jahr).TryGetValue(BT_KrankenBasis.BT_VersorgungsLueckeEnum.Krankengeldanspruch.ToString(), out anspruchZALRORIX);
					varWert = new DDM.BT_DruckVarWert("anspruchZALRORIX", anspruchZALRORIX == null ? null : anspruchZALRORIX.Value.ToString("#,##0.00"))
					{
						FeldBreite = 200,
						FeldName = String.Format("BB_anspruchZALRORIX_{0}", vpNrText)
					};
					werteListe.Add(varWert);

					decimal? mtlLuecke;
					WerteVersorgungsluecke(person, jahr).TryGetValue(BT_KrankenBasis.BT_VersorgungsLueckeEnum.Versorgungsluecke.ToString(), out mtlLuecke);
					varWert = new DDM.BT_DruckVarWert("mtlLuecke", mtlLuecke == null ? null : mtlLuecke.Value.ToString("#,##0.00"))
					{
						FeldBreite = 200,
						FeldName = String.Format("BB_mtlLuecke_{0}", vpNrText)
					};
					werteListe.Add(varWert);
				}
				// The variant follows the same two conditions as the template: 912 or 913 for
				// Vollversicherung, 910 or 911 otherwise, with the first number of each pair for
				// employees.
				int kapNr = (krankenProdukt.IstVollversicherung()) ? 
					person.IstAngestellt() ? 912 : 913 : 
					person.IstAngestellt() ? 910 : 911;
				// No spacing plus both group flags attaches this block to the header's group and
				// ends that group.
				druckInf = new DDM.BT_DruckInfo(baustein, werteListe)
				{
					VariantenNrInReport = kapNr,
					Abstand = DDM.BT_BausteinAbstand.Keine,
					LetzterBausteinInGruppe = true,
					AnGruppeAnhaengen = true
				};
				listBausteine.Add(druckInf);
			}
			// Holds the header alone or the header followed by the detail block; the list is empty
			// only after the early return.
			return listBausteine;
		}
		#endregion
	}
}
