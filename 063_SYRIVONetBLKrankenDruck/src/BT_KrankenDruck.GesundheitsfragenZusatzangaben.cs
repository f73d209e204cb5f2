/*
 * Builds the ordered lists of print blocks (BT_DruckInfo) for the additional-details part of the
 * health questions of the person given by vpNrText and nameVp.
 * ErzeugeGesundheitsfragenZusatzangaben picks blocks from boolean flags and numbers their rows
 * with a running counter. ErzeugeGesundheitsfragenLangZusatzangaben always emits a fixed set of
 * blocks and adds age-dependent ones, getting the BT048T000 block from
 * ErzeugeZahnfragenLangZusatzangabenAbAlter4. In both lists a BT030T001 block holding the Nr and
 * Name values comes first and is grouped with the next block. Every later block points to one
 * shared BT050T002 block through TabellenKopf. Each variable's FeldName comes from Feldname with a
 * field key, the block's variant number and vpNrText.
 */
using System.Collections.Generic;
using System.Linq;
using SYRIVO.Net.BL.BasisDruck;
using SYRIVO.Net.DM;
using SYRIVO.Net.DM.Druck;

namespace SYRIVO.Net.BL.KrankenDruck
{
	public partial class BT_KrankenDruck : SYRIVO.Net.BL.KrankenBasis.BT_KrankenBasis
	{
		/// <summary>
		/// Returns an empty list when none of standard, alternativ, pflege, zahnAbAlter4 or
		/// zvAbAlter4 is set; zvBisAlter18 alone adds no block. When standard is true, alternativ
		/// is ignored.
		/// </summary>
		private static IEnumerable<BT_DruckInfo> ErzeugeGesundheitsfragenZusatzangaben(string vpNrText, string nameVp, bool standard, bool alternativ, bool pflege, bool zahnAbAlter4, bool zvBisAlter18, bool zvAbAlter4)
		{
			string variantenNr;
			// Running row number: ++feldNrSuffix gives each "Nr" or "Nr2" variable its value, so
			// the order of the branches below fixes the printed numbers.
			int feldNrSuffix = 0;
			List<BT_DruckVarWert> vars;
			// One list instance is passed to both tableHead and tableEmptyRow, so the two blocks
			// share the Nr and Name values.
			var top = new List<BT_DruckVarWert> { new BT_DruckVarWert("Nr", vpNrText), new BT_DruckVarWert("Name", nameVp) };
			// Created once and set as TabellenKopf on each later block. The first block in the
			// result has it cleared below.
			BT_DruckInfo tableHead = new BT_DruckInfo("BT050T002", top)		{ VariantenNrInReport = 502 };
			// Not added yet. It is inserted at index 0 only if some block was produced, so an
			// empty result gets no empty row.
			BT_DruckInfo tableEmptyRow = new BT_DruckInfo("BT030T001", top)
										 {
											 VariantenNrInReport = 301,
											 Abstand = BT_BausteinAbstand.eAbstandOben,
											 ErsterBausteinInGruppe = true,
											 AnGruppeAnhaengen = true
										 };
			var ret = new List<BT_DruckInfo>();
			if (standard)
			{
				variantenNr = "BT035T000";
				vars = new List<BT_DruckVarWert>();
				// In this block every variable name is the same as its field key, which is
				// combined with the block's variant number through Feldname.
				vars.Add(new BT_DruckVarWert("Zusatz11") { FeldName = Feldname("Zusatz11", variantenNr, vpNrText) });
				vars.Add(new BT_DruckVarWert("Zusatz12") { FeldName = Feldname("Zusatz12", variantenNr, vpNrText) });
				vars.Add(new BT_DruckVarWert("Zusatz13") { FeldName = Feldname("Zusatz13", variantenNr, vpNrText) });
				vars.Add(new BT_DruckVarWert("Zusatz14") { FeldName = Feldname("Zusatz14", variantenNr, vpNrText) });
				vars.Add(new BT_DruckVarWert("Zusatz15") { FeldName = Feldname("Zusatz15", variantenNr, vpNrText) });
				ret.Add(new BT_DruckInfo(variantenNr, vars) { VariantenNrInReport = 350, Abstand = BT_BausteinAbstand.eAbstandOben });
				variantenNr = "BT036T000";
				vars = new List<BT_DruckVarWert>();
				vars.Add(new BT_DruckVarWert("Zusatz21") { FeldName = Feldname("Zusatz21", variantenNr, vpNrText) });
				vars.Add(new BT_DruckVarWert("Zusatz22") { FeldName = Feldname("Zusatz22", variantenNr, vpNrText) });
				vars.Add(new BT_DruckVarWert("Zusatz23") { FeldName = Feldname("Zusatz23", variantenNr, vpNrText) });
				vars.Add(new BT_DruckVarWert("Zusatz24") { FeldName = Feldname("Zusatz24", variantenNr, vpNrText) });
				vars.Add(new BT_DruckVarWert("Zusatz25") { FeldName = Feldname("Zusatz25", variantenNr, vpNrText) });
				ret.Add(new BT_DruckInfo(variantenNr, vars) { VariantenNrInReport = 360, Abstand = BT_BausteinAbstand.eAbstandOben5, TabellenKopf = tableHead });
				// The standard branch uses two blocks, so later numbering starts after 3. Example:
				// with pflege, the counter goes 3, then 4, and BT038T000 shows Nr "5".
				feldNrSuffix = 3;
			}
			else if (alternativ)
			{
				variantenNr = "BT037T000";
				vars = new List<BT_DruckVarWert>();
				// Here the variables Zusatz21..25 are bound to the field keys Zusatz11..15 of
				// BT037T000. The same crossed mapping shows up in BT038T000 and BT039T000 below.
				vars.Add(new BT_DruckVarWert("Zusatz21") { FeldName = Feldname("Zusatz11", variantenNr, vpNrText) });
				vars.Add(new BT_DruckVarWert("Zusatz22") { FeldName = Feldname("Zusatz12", variantenNr, vpNrText) });
				vars.Add(new BT_DruckVarWert("Zusatz23") { FeldName = Feldname("Zusatz13", variantenNr, vpNrText) });
				vars.Add(new BT_DruckVarWert("Zusatz24") { FeldName = Feldname("Zusatz14", variantenNr, vpNrText) });
				vars.Add(new BT_DruckVarWert("Zusatz25") { FeldName = Feldname("Zusatz15", variantenNr, vpNrText) });
				ret.Add(new BT_DruckInfo(variantenNr, vars) { VariantenNrInReport = 370, Abstand = BT_BausteinAbstand.eAbstandOben });
				// The alternative uses one block, so its starting value is one lower than in the
				// standard branch.
				feldNrSuffix = 2;
			}
			if (pflege)
			{
				// This extra increment skips one number before the first care block. Example:
				// alternativ plus pflege gives 2, then 3, then Nr "4" for BT038T000 and Nr "5" for
				// BT039T000. With no base branch the numbers are "2" and "3".
				feldNrSuffix++;
				variantenNr = "BT038T000";
				vars = new List<BT_DruckVarWert>();
				vars.Add(new BT_DruckVarWert("Nr", (++feldNrSuffix).ToString()));
				vars.Add(new BT_DruckVarWert("Zusatz11") { FeldName = Feldname("Zusatz21", variantenNr, vpNrText) });
				vars.Add(new BT_DruckVarWert("Zusatz12") { FeldName = Feldname("Zusatz22", variantenNr, vpNrText) });
				vars.Add(new BT_DruckVarWert("Zusatz13") { FeldName = Feldname("Zusatz23", variantenNr, vpNrText) });
				vars.Add(new BT_DruckVarWert("Zusatz14") { FeldName = Feldname("Zusatz24", variantenNr, vpNrText) });
				vars.Add(new BT_DruckVarWert("Zusatz15") { FeldName = Feldname("Zusatz25", variantenNr, vpNrText) });
				ret.Add(new BT_DruckInfo(variantenNr, vars) { VariantenNrInReport = 380, Abstand = BT_BausteinAbstand.eAbstandOben5, TabellenKopf = tableHead });
				variantenNr = "BT039T000";
				vars = new List<BT_DruckVarWert>();
				vars.Add(new BT_DruckVarWert("Nr", (++feldNrSuffix).ToString()));
				vars.Add(new BT_DruckVarWert("Zusatz21") { FeldName = Feldname("Zusatz31", variantenNr, vpNrText) });
				vars.Add(new BT_DruckVarWert("Zusatz22") { FeldName = Feldname("Zusatz32", variantenNr, vpNrText) });
				vars.Add(new BT_DruckVarWert("Zusatz23") { FeldName = Feldname("Zusatz33", variantenNr, vpNrText) });
				vars.Add(new BT_DruckVarWert("Zusatz24") { FeldName = Feldname("Zusatz34", variantenNr, vpNrText) });
				vars.Add(new BT_DruckVarWert("Zusatz25") { FeldName = Feldname("Zusatz35", variantenNr, vpNrText) });
				ret.Add(new BT_DruckInfo(variantenNr, vars) { VariantenNrInReport = 390, Abstand = BT_BausteinAbstand.eAbstandOben5, TabellenKopf = tableHead });
			}
			if (zahnAbAlter4)
			{
				variantenNr = "BT040T000";
				vars = new List<BT_DruckVarWert>();
				// Uses the next counter value. Example: standard, pflege and zahnAbAlter4 give Nr
				// "7".
				vars.Add(new BT_DruckVarWert("Nr", (++feldNrSuffix).ToString()));
				vars.Add(new BT_DruckVarWert("Zusatz1") { FeldName = Feldname("Zusatz41", variantenNr, vpNrText) });
				vars.Add(new BT_DruckVarWert("Zusatz2") { FeldName = Feldname("Zusatz42", variantenNr, vpNrText) });
				ret.Add(new BT_DruckInfo(variantenNr, vars) { VariantenNrInReport = 400, Abstand = BT_BausteinAbstand.eAbstandOben5, TabellenKopf = tableHead });
			}
			if (zvBisAlter18)
			{
				// Takes one row number without adding a block, so every number printed after it
				// moves up by one.
				feldNrSuffix++;
			}
			if (zvAbAlter4)
			{
				variantenNr = "BT041T000";
				vars = new List<BT_DruckVarWert>();
				vars.Add(new BT_DruckVarWert("Nr", (++feldNrSuffix).ToString()));
				vars.Add(new BT_DruckVarWert("Zusatz11") { FeldName = Feldname("Zusatz51", variantenNr, vpNrText) });
				vars.Add(new BT_DruckVarWert("Zusatz12") { FeldName = Feldname("Zusatz52", variantenNr, vpNrText) });
				// This block uses two counter values. Example: standard with all other flags set
				// gives Nr "9" and Nr2 "10", since zvBisAlter18 uses 8.
				vars.Add(new BT_DruckVarWert("Nr2", (++feldNrSuffix).ToString()));
				vars.Add(new BT_DruckVarWert("Zusatz2") { FeldName = Feldname("Zusatz61", variantenNr, vpNrText) });
				ret.Add(new BT_DruckInfo(variantenNr, vars) { VariantenNrInReport = 410, Abstand = BT_BausteinAbstand.eAbstandOben5, TabellenKopf = tableHead });
			}
			// Whatever block came first, it is made the closing member of a group that opens with
			// the empty row. Its spacing is reset to eAbstandOben and its TabellenKopf is removed.
			if (ret.Any())
			{
				BT_DruckInfo first = ret.First();
				first.Abstand = BT_BausteinAbstand.eAbstandOben;
				first.TabellenKopf = null;
				first.LetzterBausteinInGruppe = true;
				first.AnGruppeAnhaengen = true;
				// The insert comes after the changes to the first block, so that block ends up in
				// second place, directly after tableEmptyRow, which has ErsterBausteinInGruppe
				// set.
				ret.Insert(0, tableEmptyRow);
			}
			return ret;
		}

		/// <summary>
		/// Unlike the flag-driven builder, the result is never empty. The BT030T001 row and blocks
		/// BT043T000 to BT046T000 always appear, and BT047T000 and BT048T000 depend on alter and
		/// berufstätig.
		/// </summary>
		private static IEnumerable<BT_DruckInfo> ErzeugeGesundheitsfragenLangZusatzangaben(string vpNrText, string nameVp, int alter, bool berufstätig)
		{
			var top = new List<BT_DruckVarWert> { new BT_DruckVarWert("Nr", vpNrText), new BT_DruckVarWert("Name", nameVp) };
			BT_DruckInfo tableHead = new BT_DruckInfo("BT050T002", top) { VariantenNrInReport = 502 };
			// The group-opening row is placed in the list at once, because the fixed BT043T000
			// block that follows always exists to close the group.
			var ret = new List<BT_DruckInfo> { new BT_DruckInfo("BT030T001", top) { VariantenNrInReport = 301, Abstand = BT_BausteinAbstand.eAbstandOben, ErsterBausteinInGruppe = true, AnGruppeAnhaengen = true } };
			string variantenNr = "BT043T000";
			List<BT_DruckVarWert> vars = new List<BT_DruckVarWert>();
			vars.Add(new BT_DruckVarWert("Zusatz11") { FeldName = Feldname("Zusatz11", variantenNr, vpNrText) });
			vars.Add(new BT_DruckVarWert("Zusatz12") { FeldName = Feldname("Zusatz12", variantenNr, vpNrText) });
			vars.Add(new BT_DruckVarWert("Zusatz13") { FeldName = Feldname("Zusatz13", variantenNr, vpNrText) });
			vars.Add(new BT_DruckVarWert("Zusatz14") { FeldName = Feldname("Zusatz14", variantenNr, vpNrText) });
			vars.Add(new BT_DruckVarWert("Zusatz21") { FeldName = Feldname("Zusatz21", variantenNr, vpNrText) });
			// Set up by hand as the group's last member with no TabellenKopf. This matches what
			// the short builder does to its first block.
			ret.Add(new BT_DruckInfo(variantenNr, vars) { VariantenNrInReport = 430, Abstand = BT_BausteinAbstand.eAbstandOben, LetzterBausteinInGruppe = true, AnGruppeAnhaengen = true });
			variantenNr = "BT044T000";
			vars = new List<BT_DruckVarWert>();
			vars.Add(new BT_DruckVarWert("Zusatz11") { FeldName = Feldname("Zusatz31", variantenNr, vpNrText) });
			vars.Add(new BT_DruckVarWert("Zusatz12") { FeldName = Feldname("Zusatz32", variantenNr, vpNrText) });
			vars.Add(new BT_DruckVarWert("Zusatz13") { FeldName = Feldname("Zusatz33", variantenNr, vpNrText) });
			vars.Add(new BT_DruckVarWert("Zusatz14") { FeldName = Feldname("Zusatz34", variantenNr, vpNrText) });
			vars.Add(new BT_DruckVarWert("Zusatz21") { FeldName = Feldname("Zusatz41", variantenNr, vpNrText) });
			// From this block on, each block refers to tableHead and uses eAbstandOben5 spacing.
			ret.Add(new BT_DruckInfo(variantenNr, vars) { VariantenNrInReport = 440, Abstand = BT_BausteinAbstand.eAbstandOben5, TabellenKopf = tableHead });
			variantenNr = "BT045T000";
			vars = new List<BT_DruckVarWert>();
			// The two checkbox variables Zusatz511 and Zusatz512 both use field key Zusatz51.
			// Zusatz731 and Zusatz732 below share Zusatz73 in the same way.
			vars.Add(new BT_DruckVarWert("Zusatz511") { FeldName = Feldname("Zusatz51", variantenNr, vpNrText), Checkbox = true });
			vars.Add(new BT_DruckVarWert("Zusatz512") { FeldName = Feldname("Zusatz51", variantenNr, vpNrText), Checkbox = true });
			vars.Add(new BT_DruckVarWert("Zusatz52") { FeldName = Feldname("Zusatz52", variantenNr, vpNrText) });
			vars.Add(new BT_DruckVarWert("Zusatz53") { FeldName = Feldname("Zusatz53", variantenNr, vpNrText) });
			vars.Add(new BT_DruckVarWert("Zusatz54") { FeldName = Feldname("Zusatz54", variantenNr, vpNrText) });
			// Variable names can repeat across blocks (Zusatz11..14 also appear in BT043T000 and
			// BT044T000), while the field keys here (Zusatz61..64) belong to this block only.
			vars.Add(new BT_DruckVarWert("Zusatz11") { FeldName = Feldname("Zusatz61", variantenNr, vpNrText) });
			vars.Add(new BT_DruckVarWert("Zusatz12") { FeldName = Feldname("Zusatz62", variantenNr, vpNrText) });
			vars.Add(new BT_DruckVarWert("Zusatz13") { FeldName = Feldname("Zusatz63", variantenNr, vpNrText) });
			vars.Add(new BT_DruckVarWert("Zusatz14") { FeldName = Feldname("Zusatz64", variantenNr, vpNrText) });
			ret.Add(new BT_DruckInfo(variantenNr, vars) { VariantenNrInReport = 450, Abstand = BT_BausteinAbstand.eAbstandOben5, TabellenKopf = tableHead });
			variantenNr = "BT046T000";
			vars = new List<BT_DruckVarWert>();
			vars.Add(new BT_DruckVarWert("Zusatz11") { FeldName = Feldname("Zusatz71", variantenNr, vpNrText) });
			vars.Add(new BT_DruckVarWert("Zusatz12") { FeldName = Feldname("Zusatz72", variantenNr, vpNrText) });
			vars.Add(new BT_DruckVarWert("Zusatz731") { FeldName = Feldname("Zusatz73", variantenNr, vpNrText), Checkbox = true });
			vars.Add(new BT_DruckVarWert("Zusatz732") { FeldName = Feldname("Zusatz73", variantenNr, vpNrText), Checkbox = true });
			vars.Add(new BT_DruckVarWert("Zusatz23") { FeldName = Feldname("Zusatz74", variantenNr, vpNrText) });
			vars.Add(new BT_DruckVarWert("Zusatz24") { FeldName = Feldname("Zusatz75", variantenNr, vpNrText) });
			vars.Add(new BT_DruckVarWert("Zusatz25") { FeldName = Feldname("Zusatz76", variantenNr, vpNrText) });
			vars.Add(new BT_DruckVarWert("Zusatz81") { FeldName = Feldname("Zusatz81", variantenNr, vpNrText) });
			vars.Add(new BT_DruckVarWert("Zusatz82") { FeldName = Feldname("Zusatz82", variantenNr, vpNrText) });
			ret.Add(new BT_DruckInfo(variantenNr, vars) { VariantenNrInReport = 460, Abstand = BT_BausteinAbstand.eAbstandOben5, TabellenKopf = tableHead });
			// The non-short-circuit & evaluates both operands, and the block appears only when
			// both are true. Example: alter 16 with berufstätig adds it; alter 15 does not.
			if (alter >= 16 & berufstätig)
			{
				variantenNr = "BT047T000";
				vars = new List<BT_DruckVarWert>();
				vars.Add(new BT_DruckVarWert("Zusatz91") { FeldName = Feldname("Zusatz91", variantenNr, vpNrText) });
				ret.Add(new BT_DruckInfo(variantenNr, vars) { VariantenNrInReport = 470, Abstand = BT_BausteinAbstand.eAbstandOben5, TabellenKopf = tableHead });
			}
			if (alter >= 4)
			{
				// The dental block is added last and gets the same tableHead instance as the other
				// blocks.
				ret.Add(ErzeugeZahnfragenLangZusatzangabenAbAlter4(vpNrText, tableHead));
			}
			return ret;
		}

		/// <summary>
		/// Builds the single BT048T000 block with seven variables. Each variable name is also its
		/// field key. TabellenKopf is set to the kopf passed in, so the caller decides which table
		/// head it shares.
		/// </summary>
		private static BT_DruckInfo ErzeugeZahnfragenLangZusatzangabenAbAlter4(string vpNrText, BT_DruckInfo kopf)
		{
			List<BT_DruckVarWert> vars;
			vars = new List<BT_DruckVarWert>();
			vars.Add(new BT_DruckVarWert("Zusatz121") { FeldName = Feldname("Zusatz121", "BT048T000", vpNrText) });
			vars.Add(new BT_DruckVarWert("Zusatz131") { FeldName = Feldname("Zusatz131", "BT048T000", vpNrText) });
			vars.Add(new BT_DruckVarWert("Zusatz141") { FeldName = Feldname("Zusatz141", "BT048T000", vpNrText) });
			vars.Add(new BT_DruckVarWert("Zusatz142") { FeldName = Feldname("Zusatz142", "BT048T000", vpNrText) });
			vars.Add(new BT_DruckVarWert("Zusatz151") { FeldName = Feldname("Zusatz151", "BT048T000", vpNrText) });
			vars.Add(new BT_DruckVarWert("Zusatz152") { FeldName = Feldname("Zusatz152", "BT048T000", vpNrText) });
			vars.Add(new BT_DruckVarWert("Zusatz153") { FeldName = Feldname("Zusatz153", "BT048T000", vpNrText) });
			// The variant string "BT048T000" is written out in each Feldname call and again here,
			// so changing the block id means changing all eight places.
			return new BT_DruckInfo("BT048T000", vars) { VariantenNrInReport = 480, Abstand = BT_BausteinAbstand.eAbstandOben5, TabellenKopf = kopf };
		}
	}
}
