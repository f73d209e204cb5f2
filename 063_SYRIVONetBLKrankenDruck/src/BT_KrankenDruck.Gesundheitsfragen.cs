/*
 * Builds the ordered list of print blocks for one insured person's health questions, with flags
 * choosing which question groups appear. A single method fills the list section by section. A
 * running counter keeps question numbers consecutive across whichever sections are included, and a
 * form-name variable switches between a one-question and a two-question layout. Each question
 * block passes the person's number text and its question number to Feldname to name its fields.
 * After all sections are added, the first block is reshaped and a spacer block is placed before
 * it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using SYRIVO.Net.DM.Druck;
using SYRIVO.Net.BL.KrankenBasis;
using SYRIVO.Net.BL.BasisDruck;
using SYRIVO.Net.BL.Basis;
using SYRIVO.Net.DM;

namespace SYRIVO.Net.BL.KrankenDruck
{
	public partial class BT_KrankenDruck : BT_KrankenBasis
	{

		#region Gesundheitsfragen

		/// <summary>
		/// Returns the blocks in print order; with every flag false the result is empty. The
		/// alternativ flag is only read when standard is false, so the standard and alternative
		/// question sets never appear together.
		/// </summary>
		private static IEnumerable<BT_DruckInfo> ErzeugeGesundheitsfragen(string vpNrText, string nameVp,
			bool standard, bool alternativ, bool pflege, bool zahnAbAlter4, bool zvBisAlter18, bool zvAbAlter4,
			bool inForm)
		{
			// Holds the form name passed both to each block and to Feldname. It switches to the
			// two-question layout only for the dental block and is set back afterwards.
			string bausteinFormular;
			// Pre-incremented before each numbered block, so the first question is 1 and left-out
			// sections leave no gaps. Example: with standard false and alternativ and pflege true,
			// the alternative questions are 1 and 2 and the care questions are 3 to 5.
			int fragenNr = 0;
			// This first list carries number and name for the header and spacer blocks. Later
			// sections assign a new list to daten instead of clearing it, so the list given to er
			// and leerzTab is not changed afterwards.
			var daten = new List<BT_DruckVarWert>() { new BT_DruckVarWert("Nr", vpNrText), new BT_DruckVarWert("Name", nameVp) };

			// Serves as the table header of every question block; the block that ends up first in
			// the result has it removed at the end.
			var er = new BT_DruckInfo("BT050T000", daten) { VariantenNrInReport = 500 };
			// Spacer block that is placed at the very front once at least one block exists. It is
			// flagged as first in its group, and the block after it is flagged as last.
			var leerzTab = new BT_DruckInfo("BT600T000", daten)
			{
				VariantenNrInReport = 6000,
				Abstand = BT_BausteinAbstand.Undef,
				ErsterBausteinInGruppe = true,
				AnGruppeAnhaengen = true,
			};
			// Result list. Entries are appended in print order; only the final step inserts at any
			// other position.
			List<BT_DruckInfo> bo = new List<BT_DruckInfo>();

			// Vorbereitungen
			#region Standard (Körpergröße und -geweicht VP)
			if (standard)
			{
				// Size and weight get their own form with no number and no table header, so they
				// don't use up a question number.
				bausteinFormular = "BT031T000";
				daten = new List<BT_DruckVarWert>();
				daten.Add(new BT_DruckVarWert("groesse")
				{
					FeldName = Feldname("groesse", bausteinFormular, vpNrText),
				});
				daten.Add(new BT_DruckVarWert("gewicht")
				{
					FeldName = Feldname("gewicht", bausteinFormular, vpNrText),
				});
				bo.Add(new BT_DruckInfo(bausteinFormular, daten)
				{
					VariantenNrInReport = 310,
					Abstand = BT_BausteinAbstand.ZweiZeilen,
				});
			}
			#endregion

			#region Vordefinierte Fragen
			// Single-question layout used by every numbered question except the dental pair.
			bausteinFormular = "BT032T000";
			if (standard)
			{
				daten = new List<BT_DruckVarWert>();
				// The incremented value is used here and again in the field names below, so both
				// read the same fragenNr.
				daten.Add(new BT_DruckVarWert("Nr", (++fragenNr).ToString()));
				daten.Add(new BT_DruckVarWert("Frage", Properties.Gesundheitsfragen.ZusatzFrage01));
				// Nein and Ja get their field names from identical arguments, so the two
				// checkboxes of one question share one field name.
				daten.Add(new BT_DruckVarWert("Nein")
				{
					FeldName = Feldname("frage" + fragenNr, bausteinFormular, vpNrText),
					Checkbox = true,
				});
				daten.Add(new BT_DruckVarWert("Ja")
				{
					FeldName = Feldname("frage" + fragenNr, bausteinFormular, vpNrText),
					Checkbox = true,
				});
				// Every single-question block uses variant 320, two-line spacing and er as header;
				// only the dental block uses a different variant.
				bo.Add(new BT_DruckInfo(bausteinFormular, daten)
				{
					VariantenNrInReport = 320,
					Abstand = BT_BausteinAbstand.ZweiZeilen,
					TabellenKopf = er,
				});

				daten = new List<BT_DruckVarWert>();
				daten.Add(new BT_DruckVarWert("Nr", (++fragenNr).ToString()));
				daten.Add(new BT_DruckVarWert("Frage", Properties.Gesundheitsfragen.ZusatzFrage02));
				daten.Add(new BT_DruckVarWert("Nein")
				{
					FeldName = Feldname("frage" + fragenNr, bausteinFormular, vpNrText),
					Checkbox = true,
				});
				daten.Add(new BT_DruckVarWert("Ja")
				{
					FeldName = Feldname("frage" + fragenNr, bausteinFormular, vpNrText),
					Checkbox = true,
				});
				bo.Add(new BT_DruckInfo(bausteinFormular, daten)
				{
					VariantenNrInReport = 320,
					Abstand = BT_BausteinAbstand.ZweiZeilen,
					TabellenKopf = er,
				});

				daten = new List<BT_DruckVarWert>();
				daten.Add(new BT_DruckVarWert("Nr", (++fragenNr).ToString()));
				daten.Add(new BT_DruckVarWert("Frage", Properties.Gesundheitsfragen.ZusatzFrage03));
				daten.Add(new BT_DruckVarWert("Nein")
				{
					FeldName = Feldname("frage" + fragenNr, bausteinFormular, vpNrText),
					Checkbox = true,
				});
				daten.Add(new BT_DruckVarWert("Ja")
				{
					FeldName = Feldname("frage" + fragenNr, bausteinFormular, vpNrText),
					Checkbox = true,
				});
				bo.Add(new BT_DruckInfo(bausteinFormular, daten)
				{
					VariantenNrInReport = 320,
					Abstand = BT_BausteinAbstand.ZweiZeilen,
					TabellenKopf = er,
				});
			}
			else
			{
				// Reached only when the standard set is off.
				if (alternativ)
				{
					daten = new List<BT_DruckVarWert>();
					daten.Add(new BT_DruckVarWert("Nr", (++fragenNr).ToString()));
					daten.Add(new BT_DruckVarWert("Frage", Properties.Gesundheitsfragen.AlternativFrage01));
					daten.Add(new BT_DruckVarWert("Nein")
					{
						FeldName = Feldname("frage" + fragenNr, bausteinFormular, vpNrText),
						Checkbox = true,
					});
					daten.Add(new BT_DruckVarWert("Ja")
					{
						FeldName = Feldname("frage" + fragenNr, bausteinFormular, vpNrText),
						Checkbox = true,
					});
					bo.Add(new BT_DruckInfo(bausteinFormular, daten)
					{
						VariantenNrInReport = 320,
						Abstand = BT_BausteinAbstand.ZweiZeilen,
						TabellenKopf = er,
					});

					daten = new List<BT_DruckVarWert>();
					daten.Add(new BT_DruckVarWert("Nr", (++fragenNr).ToString()));
					daten.Add(new BT_DruckVarWert("Frage", Properties.Gesundheitsfragen.AlternativFrage02));
					daten.Add(new BT_DruckVarWert("Nein")
					{
						FeldName = Feldname("frage" + fragenNr, bausteinFormular, vpNrText),
						Checkbox = true,
					});
					daten.Add(new BT_DruckVarWert("Ja")
					{
						FeldName = Feldname("frage" + fragenNr, bausteinFormular, vpNrText),
						Checkbox = true,
					});
					bo.Add(new BT_DruckInfo(bausteinFormular, daten)
					{
						VariantenNrInReport = 320,
						Abstand = BT_BausteinAbstand.ZweiZeilen,
						TabellenKopf = er,
					});
				}
			}

			// Care questions follow whichever predefined set was added and continue its numbering.
			if (pflege)
			{
				daten = new List<BT_DruckVarWert>();
				daten.Add(new BT_DruckVarWert("Nr", (++fragenNr).ToString()));
				daten.Add(new BT_DruckVarWert("Frage", Properties.Gesundheitsfragen.PflegeFrage01));
				daten.Add(new BT_DruckVarWert("Nein")
				{
					FeldName = Feldname("frage" + fragenNr, bausteinFormular, vpNrText),
					Checkbox = true,
				});
				daten.Add(new BT_DruckVarWert("Ja")
				{
					FeldName = Feldname("frage" + fragenNr, bausteinFormular, vpNrText),
					Checkbox = true,
				});
				bo.Add(new BT_DruckInfo(bausteinFormular, daten)
				{
					VariantenNrInReport = 320,
					Abstand = BT_BausteinAbstand.ZweiZeilen,
					TabellenKopf = er,
				});

				daten = new List<BT_DruckVarWert>();
				daten.Add(new BT_DruckVarWert("Nr", (++fragenNr).ToString()));
				// Converts Windows line breaks in this question text to bare line feeds before the
				// text is handed to the block.
				daten.Add(new BT_DruckVarWert("Frage", Properties.Gesundheitsfragen.PflegeFrage02.Replace("\r\n", "\n")));
				daten.Add(new BT_DruckVarWert("Nein")
				{
					FeldName = Feldname("frage" + fragenNr, bausteinFormular, vpNrText),
					Checkbox = true,
				});
				daten.Add(new BT_DruckVarWert("Ja")
				{
					FeldName = Feldname("frage" + fragenNr, bausteinFormular, vpNrText),
					Checkbox = true,
				});
				bo.Add(new BT_DruckInfo(bausteinFormular, daten)
				{
					VariantenNrInReport = 320,
					Abstand = BT_BausteinAbstand.ZweiZeilen,
					TabellenKopf = er,
				});

				daten = new List<BT_DruckVarWert>();
				daten.Add(new BT_DruckVarWert("Nr", (++fragenNr).ToString()));
				daten.Add(new BT_DruckVarWert("Frage", Properties.Gesundheitsfragen.PflegeFrage03));
				daten.Add(new BT_DruckVarWert("Nein")
				{
					FeldName = Feldname("frage" + fragenNr, bausteinFormular, vpNrText),
					Checkbox = true,
				});
				daten.Add(new BT_DruckVarWert("Ja")
				{
					FeldName = Feldname("frage" + fragenNr, bausteinFormular, vpNrText),
					Checkbox = true,
				});
				bo.Add(new BT_DruckInfo(bausteinFormular, daten)
				{
					VariantenNrInReport = 320,
					Abstand = BT_BausteinAbstand.ZweiZeilen,
					TabellenKopf = er,
				});
			}

			// Two questions share one block and one number. The second question's fields use the
			// prefix "frage2" followed by the same number; for example, with fragenNr 4 the names
			// are built from "frage4" and "frage24".
			if (zahnAbAlter4)
			{
				bausteinFormular = "BT032T001";
				daten = new List<BT_DruckVarWert>();
				daten.Add(new BT_DruckVarWert("Nr", (++fragenNr).ToString()));
				daten.Add(new BT_DruckVarWert("Frage", Properties.Gesundheitsfragen.ZahnFrage01));
				daten.Add(new BT_DruckVarWert("Nein")
				{
					FeldName = Feldname("frage" + fragenNr, bausteinFormular, vpNrText),
					Checkbox = true,
				});
				daten.Add(new BT_DruckVarWert("Ja")
				{
					FeldName = Feldname("frage" + fragenNr, bausteinFormular, vpNrText),
					Checkbox = true,
				});
				daten.Add(new BT_DruckVarWert("Frage2", Properties.Gesundheitsfragen.ZahnFrage02));
				daten.Add(new BT_DruckVarWert("Nein2")
				{
					FeldName = Feldname("frage2" + fragenNr, bausteinFormular, vpNrText),
					Checkbox = true,
				});
				daten.Add(new BT_DruckVarWert("Ja2")
				{
					FeldName = Feldname("frage2" + fragenNr, bausteinFormular, vpNrText),
					Checkbox = true,
				});
				// Variant 321 marks this two-question layout, where single questions use 320.
				bo.Add(new BT_DruckInfo(bausteinFormular, daten)
				{
					VariantenNrInReport = 321,
					Abstand = BT_BausteinAbstand.ZweiZeilen,
					TabellenKopf = er,
				});
			}
			// Restores the single-question form. Without it, whenever zahnAbAlter4 is true, the
			// following blocks and their field names would carry the dental layout's form name.
			bausteinFormular = "BT032T000";

			// Adds one question regardless of zvAbAlter4, so both sections can appear one after
			// the other.
			if (zvBisAlter18)
			{
				daten = new List<BT_DruckVarWert>();
				daten.Add(new BT_DruckVarWert("Nr", (++fragenNr).ToString()));
				daten.Add(new BT_DruckVarWert("Frage", Properties.Gesundheitsfragen.ZahnFrage03));
				daten.Add(new BT_DruckVarWert("Nein")
				{
					FeldName = Feldname("frage" + fragenNr, bausteinFormular, vpNrText),
					Checkbox = true,
				});
				daten.Add(new BT_DruckVarWert("Ja")
				{
					FeldName = Feldname("frage" + fragenNr, bausteinFormular, vpNrText),
					Checkbox = true,
				});
				bo.Add(new BT_DruckInfo(bausteinFormular, daten)
				{
					VariantenNrInReport = 320,
					Abstand = BT_BausteinAbstand.ZweiZeilen,
					TabellenKopf = er,
				});
			}


			// Adds two questions, each in its own block with its own number.
			if (zvAbAlter4)
			{
				daten = new List<BT_DruckVarWert>();
				daten.Add(new BT_DruckVarWert("Nr", (++fragenNr).ToString()));
				daten.Add(new BT_DruckVarWert("Frage", Properties.Gesundheitsfragen.ZahnFrage04));
				daten.Add(new BT_DruckVarWert("Nein")
				{
					FeldName = Feldname("frage" + fragenNr, bausteinFormular, vpNrText),
					Checkbox = true,
				});
				daten.Add(new BT_DruckVarWert("Ja")
				{
					FeldName = Feldname("frage" + fragenNr, bausteinFormular, vpNrText),
					Checkbox = true,
				});
				bo.Add(new BT_DruckInfo(bausteinFormular, daten)
				{
					VariantenNrInReport = 320,
					Abstand = BT_BausteinAbstand.ZweiZeilen,
					TabellenKopf = er,
				});

				daten = new List<BT_DruckVarWert>();
				daten.Add(new BT_DruckVarWert("Nr", (++fragenNr).ToString()));
				daten.Add(new BT_DruckVarWert("Frage", Properties.Gesundheitsfragen.ZahnFrage05));
				daten.Add(new BT_DruckVarWert("Nein")
				{
					FeldName = Feldname("frage" + fragenNr, bausteinFormular, vpNrText),
					Checkbox = true,
				});
				daten.Add(new BT_DruckVarWert("Ja")
				{
					FeldName = Feldname("frage" + fragenNr, bausteinFormular, vpNrText),
					Checkbox = true,
				});
				bo.Add(new BT_DruckInfo(bausteinFormular, daten)
				{
					VariantenNrInReport = 320,
					Abstand = BT_BausteinAbstand.ZweiZeilen,
					TabellenKopf = er,
				});
			}
			// Last section, so its numbers continue from everything before it. With every flag
			// except alternativ set, the earlier sections use 1 to 10 and these two questions
			// become 11 and 12.
			if (inForm)
			{
				#region InForm-Fragen
				daten = new List<BT_DruckVarWert>();
				daten.Add(new BT_DruckVarWert("Nr", (++fragenNr).ToString()));
				daten.Add(new BT_DruckVarWert("Frage", Properties.Gesundheitsfragen.InFormFrage01));
				daten.Add(new BT_DruckVarWert("Nein")
				{
					FeldName = Feldname("frage" + fragenNr, bausteinFormular, vpNrText),
					Checkbox = true,
				});
				daten.Add(new BT_DruckVarWert("Ja")
				{
					FeldName = Feldname("frage" + fragenNr, bausteinFormular, vpNrText),
					Checkbox = true,
				});
				bo.Add(new BT_DruckInfo(bausteinFormular, daten)
				{
					VariantenNrInReport = 320,
					Abstand = BT_BausteinAbstand.ZweiZeilen,
					TabellenKopf = er,
				});
				daten = new List<BT_DruckVarWert>();
				daten.Add(new BT_DruckVarWert("Nr", (++fragenNr).ToString()));
				daten.Add(new BT_DruckVarWert("Frage", Properties.Gesundheitsfragen.InFormFrage02));
				daten.Add(new BT_DruckVarWert("Nein")
				{
					FeldName = Feldname("frage" + fragenNr, bausteinFormular, vpNrText),
					Checkbox = true,
				});
				daten.Add(new BT_DruckVarWert("Ja")
				{
					FeldName = Feldname("frage" + fragenNr, bausteinFormular, vpNrText),
					Checkbox = true,
				});
				bo.Add(new BT_DruckInfo(bausteinFormular, daten)
				{
					VariantenNrInReport = 320,
					Abstand = BT_BausteinAbstand.ZweiZeilen,
					TabellenKopf = er,
				});
				#endregion
			}
			// Skipped when no section applied, so an empty result gets no spacer either.
			if (bo.Any())
			{
				// The block that will follow the spacer loses its spacing and its table header;
				// every later block keeps both.
				bo.First().Abstand = BT_BausteinAbstand.Undef;
				bo.First().TabellenKopf = null;
				// The chained assignment sets both flags to true. Together with the spacer's
				// ErsterBausteinInGruppe, this marks the spacer as the start of the group and this
				// block as its end.
				bo.First().LetzterBausteinInGruppe =
					bo.First().AnGruppeAnhaengen = true;
				// Inserting at index 0 after the changes above puts the spacer directly ahead of
				// the block that closes its group.
				bo.Insert(0, leerzTab);
			}
			#endregion

			return bo;
		}
		#endregion
	}
}
