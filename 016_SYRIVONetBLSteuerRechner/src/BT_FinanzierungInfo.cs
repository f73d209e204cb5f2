/*
 * Wraps financing forms as keyed selection items. Three shared instances each hold a
 * BT_ST_Finanzierungsform value. The Create overloads resolve an instance from an enum value, a
 * text, a product or a contract. The Liste methods build selection entries whose content depends
 * on the Durchfuehrungsweg, the person or the contract. FuelleBipro writes a chosen text back into
 * a contract; for BT_LebenVertrag it also relabels or drops contributions so they match the new
 * form.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using SYRIVO.Net.BL.Basis;
using SYRIVO.Net.DM.Bipro.Analyse;
using SYRIVO.Net.DM.Bipro.Datentypen;
using SYRIVO.Net.DM.Bipro.Leben;
using SYRIVO.Net.DM.Bipro.Partner;
using SYRIVO.Net.DM.Bipro.Tarifierung;
using SYRIVO.Net.DM.Zendelio.Allgemein;
using SYRIVO.Net.DM.Zendelio.Partner;
using SYRIVO.Net.DM.Zendelio.Tarifierung;
using SYRIVO.Net.DM.Schnittstelle;
using BT_Produkt = SYRIVO.Net.DM.Bipro.Leben.BT_Produkt;

namespace SYRIVO.Net.BL.SteuerRechner
{
	public class BT_FinanzierungInfo : BT_InfoMitSchluessel
	{
		public static readonly BT_FinanzierungInfo Entgeltumwandlung = new BT_FinanzierungInfo("Entgeltumwandlung", BT_ST_Finanzierungsform.Entgeldumwandlung);
		public static readonly BT_FinanzierungInfo Arbeitgeberfinanziert = new BT_FinanzierungInfo("Arbeitgeberfinanziert", BT_ST_Finanzierungsform.Arbeitgeberfinanziert);
		public static readonly BT_FinanzierungInfo Mischfinanziert = new BT_FinanzierungInfo("Mischfinanziert", BT_ST_Finanzierungsform.Mischfinanziert);

		/// <summary>
		/// The base receives the enum member name as key and the display name as text, so the first
		/// instance has key Entgeldumwandlung and text Entgeltumwandlung.
		/// </summary>
		private BT_FinanzierungInfo(string text, BT_ST_Finanzierungsform? finanzForm)
			: base(text, finanzForm.ToString())
		{
			FinanzForm = finanzForm;
		}

		public BT_ST_Finanzierungsform? FinanzForm { get; set; }

		public static IEnumerable<BT_FinanzierungInfo> Alle()
		{
			yield return Entgeltumwandlung;
			yield return Arbeitgeberfinanziert;
			yield return Mischfinanziert;
		}

		public static BT_FinanzierungInfo Create(BT_ST_Finanzierungsform? finanzForm)
		{
			// Only the three shared instances are searched; a null argument matches none of them
			// and yields null.
			return Alle().FirstOrDefault(x => x.FinanzForm == finanzForm);
		}

		public static BT_FinanzierungInfo Create(string text)
		{
			if (string.IsNullOrEmpty(text))
			{
				return null;
			}

			// An exact, case-sensitive enum member name yields a new instance rather than a shared
			// one, with that name as its text. For example, "Arbeitgeberfinanziert" (both a member
			// name and a text) returns a new object, while "Entgeltumwandlung" is not a member
			// name and falls through to return the shared instance. Reference comparison against
			// the static fields is therefore unreliable.
			if (Enum.GetNames(typeof(BT_ST_Finanzierungsform)).Contains(text))
			{
				var eWert = (BT_ST_Finanzierungsform)Enum.Parse(typeof(BT_ST_Finanzierungsform), text);
				return new BT_FinanzierungInfo(text, eWert);
			}

			// Text that is neither a member name nor a display text returns null.
			return Alle().FirstOrDefault(x => x.Text == text);
		}

		public static BT_FinanzierungInfo Create(BT_Produkt produkt)
		{
			// A null product, a null BAV or a form without a value all give null; the two contract
			// overloads follow the same rule.
			if (produkt != null && produkt.BAV != null)
			{
				if (produkt.BAV.Finanzierungsform.HasValue)
				{
					return Create(produkt.BAV.Finanzierungsform.Value);
				}
			}

			return null;
		}

		public static BT_FinanzierungInfo Create(BT_LebenVertrag bavVertrag)
		{
			if (bavVertrag != null && bavVertrag.BAV != null)
			{
				if (bavVertrag.BAV.Finanzierungsform.HasValue)
				{
					return Create(bavVertrag.BAV.Finanzierungsform.Value);
				}
			}

			return null;
		}

		public static BT_FinanzierungInfo Create(BT_BestehenderBavVertrag bavVertrag)
		{
			if (bavVertrag != null)
			{
				if (bavVertrag.Finanzierungsform.HasValue)
				{
					return Create(bavVertrag.Finanzierungsform.Value);
				}
			}

			return null;
		}

		public static List<BT_AuswahlEintrag<string>> Liste(BT_ST_Durchfuehrungsweg? durchfuehrungsweg)
		{
			return Liste(durchfuehrungsweg, null);
		}

		public static List<BT_AuswahlEintrag<string>> Liste(BT_ST_Durchfuehrungsweg? durchfuehrungsweg, BT_Person person)
		{
			List<BT_AuswahlEintrag<string>> eintraege = new List<BT_AuswahlEintrag<string>>();

			// Entries keep a fixed order: Entgeltumwandlung (if allowed), then
			// Arbeitgeberfinanziert (always), then Mischfinanziert (if allowed).
			if (IstEntgeltumwandlungErlaubt(durchfuehrungsweg, person))
			{
				eintraege.Add(Entgeltumwandlung.AuswahlEintrag());
			}
			eintraege.Add(Arbeitgeberfinanziert.AuswahlEintrag());
			if (IstMischfinanzierungErlaubt(durchfuehrungsweg))
			{
				eintraege.Add(Mischfinanziert.AuswahlEintrag());
			}

			return eintraege;
		}

		public static List<BT_AuswahlEintrag<string>> ListeNpkMitarbeiter()
		{
			return new List<BT_AuswahlEintrag<string>>()
			{
				Entgeltumwandlung.AuswahlEintrag(), 
				Mischfinanziert.AuswahlEintrag()
			};
		}

		/// <summary>
		/// Sonderfall: Direktversicherung außerhalb Pensionskasse (BV4.2_NEUAnlage.doc)
		/// </summary>
		/// <param name="durchfuehrungsweg"></param>
		/// <param name="person"></param>
		/// <param name="istAuslagerung"></param>
		/// <returns></returns>
		public static List<BT_AuswahlEintrag<string>> ListeSerienangebot(BT_ST_Durchfuehrungsweg? durchfuehrungsweg, BT_Person person, bool istAuslagerung)
		{
			List<BT_AuswahlEintrag<string>> eintraege;
			// A Direktversicherung, or an Unterstuetzungskasse with Auslagerung, offers only
			// Arbeitgeberfinanziert; every other path uses the person-dependent Liste rules.
			if (durchfuehrungsweg == BT_ST_Durchfuehrungsweg.Direktversicherung || (durchfuehrungsweg == BT_ST_Durchfuehrungsweg.Unterstuetzungskasse && istAuslagerung))
			{
				eintraege = new List<BT_AuswahlEintrag<string>>();
				eintraege.Add(Arbeitgeberfinanziert.AuswahlEintrag());
			}
			else
			{
				eintraege = Liste(durchfuehrungsweg, person);
			}

			return eintraege;
		}

		public static List<BT_AuswahlEintrag<string>> Liste(BT_LebenVertrag bavVertrag)
		{
			// Unlike Liste with a Durchfuehrungsweg, no person check applies here, so
			// Entgeltumwandlung is always offered.
			List<BT_AuswahlEintrag<string>> eintraege = new List<BT_AuswahlEintrag<string>>() 
			    { 
			        Entgeltumwandlung.AuswahlEintrag(), 
			        Arbeitgeberfinanziert.AuswahlEintrag() 
			    };

			if (bavVertrag != null && bavVertrag.BAV != null)
			{
				// Mischfinanziert is added for every path other than these two, including a null
				// Durchfuehrungsweg, Pensionszusage and Pensionskasse. It is not added when the
				// contract or its BAV is null.
				if (bavVertrag.BAV.Durchfuehrungsweg != BT_ST_Durchfuehrungsweg.Pensionsfonds
					&& bavVertrag.BAV.Durchfuehrungsweg != BT_ST_Durchfuehrungsweg.Unterstuetzungskasse)
				{
					eintraege.Add(Mischfinanziert.AuswahlEintrag());
				}
			}

			return eintraege;
		}

		public static List<BT_AuswahlEintrag<string>> ListeBavBeratungsbogen()
		{
			return new List<BT_AuswahlEintrag<string>>()
			{
				Entgeltumwandlung.AuswahlEintrag(), 
				Mischfinanziert.AuswahlEintrag(), 
				Arbeitgeberfinanziert.AuswahlEintrag()
			};
		}

		public static void FuelleBipro(string finanzierung, BT_LebenVertrag bavVertrag)
		{
			// Empty or unrecognised text gives null, and the contract is then left unchanged; no
			// BAV is created.
			BT_FinanzierungInfo newItem = BT_FinanzierungInfo.Create(finanzierung);

			if (bavVertrag != null && newItem != null)
			{
				if (bavVertrag.BAV == null)
				{
					bavVertrag.BAV = new BT_BAV();
				}

				bavVertrag.BAV.Finanzierungsform = newItem.FinanzForm;

				// Mischfinanziert has no case, so its contributions keep their types.
				switch (newItem.FinanzForm)
				{
					case BT_ST_Finanzierungsform.Entgeldumwandlung:
					{
						// ToList takes a snapshot because the loop may remove items from Beitrag;
						// enumerating Beitrag itself while removing would fail.
						List<BT_Beitrag> beitraege = bavVertrag.Beitrag.Where(_btrg => _btrg.ArtID.Equals(BT_EnumBeitragErweitert.Arbeitgeberbeitrag)).ToList(); 
						
						foreach (BT_Beitrag currBeitrag in beitraege)
						{
							// The check runs again for each item. With two employer contributions
							// and no employee one, the first is relabelled; the second then sees
							// an employee contribution and is removed.
							if (bavVertrag.Beitrag.Any(_btrg => _btrg.ArtID == BT_EnumBeitragErweitert.Arbeitnehmerbeitrag))
							{
								bavVertrag.Beitrag.Remove(currBeitrag);
							}
							else
							{
								currBeitrag.ArtID = BT_EnumBeitragErweitert.Arbeitnehmerbeitrag;
							}
						}
					}
						break;
					case BT_ST_Finanzierungsform.Arbeitgeberfinanziert:
					{
						// Mirror of the case above: employee contributions are relabelled to
						// employer contributions, or removed once an employer contribution exists.
						List<BT_Beitrag> beitraege = bavVertrag.Beitrag.Where(_btrg => _btrg.ArtID.Equals(BT_EnumBeitragErweitert.Arbeitnehmerbeitrag)).ToList(); 
						
						foreach (BT_Beitrag currBeitrag in beitraege)
						{
							if (bavVertrag.Beitrag.Any(_btrg => _btrg.ArtID == BT_EnumBeitragErweitert.Arbeitgeberbeitrag))
							{
								bavVertrag.Beitrag.Remove(currBeitrag);
							}
							else
							{
								currBeitrag.ArtID = BT_EnumBeitragErweitert.Arbeitgeberbeitrag;
							}
						}
					}
						break;
				}
			}
		}

		public static void FuelleBipro(string finanzierung, BT_BestehenderBavVertrag bavVertrag)
		{
			if (bavVertrag == null)
			{
				return;
			}

			// Blank text clears the form. Text that Create cannot resolve also clears it, through
			// the null branch below.
			if (string.IsNullOrWhiteSpace(finanzierung))
			{
				bavVertrag.Finanzierungsform = null;
				return;
			}

			BT_FinanzierungInfo newItem = BT_FinanzierungInfo.Create(finanzierung);

			bavVertrag.Finanzierungsform = newItem != null ? newItem.FinanzForm : null;
		}

		public static bool IstEntgeltumwandlungErlaubt(BT_ST_Durchfuehrungsweg? dfw, BT_Person person)
		{
			// A path other than Pensionsfonds, a null person or a null Berufstaetigkeit always
			// allows Entgeltumwandlung.
			if (dfw == BT_ST_Durchfuehrungsweg.Pensionsfonds && person != null && person.Berufstaetigkeit != null)
			{
				if (person.HatStatusRentner() || person.Berufstaetigkeit.Berufsstatus == BT_ST_Berufsstatus.GescheftsfuehrerBeteiligungskapital)
				{
					return false;
				}
			}

			return true;
		}

		public static bool IstMischfinanzierungErlaubt(BT_ST_Durchfuehrungsweg? dfw)
		{
			// Only Pensionszusage and Pensionskasse allow Mischfinanzierung; null and every other
			// path return false.
			if ((dfw == BT_ST_Durchfuehrungsweg.Pensionszusage)
				|| (dfw == BT_ST_Durchfuehrungsweg.Pensionskasse))
			{
				return true;
			}

			return false;
		}
	}
}
