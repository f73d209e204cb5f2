/*
 * Wraps one BT_TAA and derives values from it for printing. Getters for the sales product,
 * product, main insurance and insured person walk down the TAA and cache each result in a field
 * once it is found, so a missing link is searched for again on every access. From these it
 * computes an hourly rate, a social-insurance rate text and a twelve-month salary average minus
 * the employee contribution. The counselling-form getters add an empty form to the TAA's
 * additional data when none exists, so reading them changes the TAA.
 */
using System;
using System.Linq;
using SYRIVO.Net.DM.Basis;
using SYRIVO.Net.DM.Bipro.Tarifierung;
using SYRIVO.Net.DM.Bipro.Leben;
using SYRIVO.Net.DM.Bipro.Datentypen;
using SYRIVO.Net.DM.Zendelio.Allgemein;
using SYRIVO.Net.DM.Zendelio.Tarifierung;
using SYRIVO.Net.DM.Bipro.Partner;
using SYRIVO.Net.BL.SteuerRechner;
using SYRIVO.Net.DM.Bipro.Analyse;
using SYRIVO.Net.BL.LebenBasis;
using BT_Produkt = SYRIVO.Net.DM.Bipro.Leben.BT_Produkt;

namespace SYRIVO.Net.BL.BavBasis
{
	public class BT_NWKDruckHelper
	{
		private BT_TAA taa;
		private BT_Verkaufsprodukt verkaufsprodukt;
		private BT_Produkt produkt;
		private BT_Produkt zweitesProdukt;
		private BT_KapitalbildendeVersicherung hv;
		private BT_Person vp;
		private BT_BeratungArbeitgeberWertkonto beratungsbogenArbeitgeber;
		private BT_Beratung beratungsbogenArbeitnehmer;

		/// <summary>
		/// Average weeks per month, about 52 divided by 12; used to turn weekly hours into monthly
		/// hours.
		/// </summary>
		private static readonly decimal WOCHEN_IM_MONAT = 4.3333m;

		private static readonly decimal ARBEITSTAGE_PRO_WOCHE = 5m;

		public BT_NWKDruckHelper(BT_TAA taa)
		{
			this.taa = taa;
		}

		public BT_Verkaufsprodukt Verkaufsprodukt
		{
			get
			{
				if (verkaufsprodukt == null)
				{
					verkaufsprodukt = taa.Verkaufsprodukt.FirstOrDefault();
				}
				return verkaufsprodukt;
			}
		}

		public BT_Produkt Produkt
		{
			get
			{
				if (produkt == null && Verkaufsprodukt != null)
				{
					produkt = Verkaufsprodukt.Produkt.FirstOrDefault() as BT_Produkt;
				}
				return produkt;
			}
		}

		public BT_Produkt ZweitesProdukt
		{
			get
			{
				if (zweitesProdukt == null && Verkaufsprodukt != null)
				{
					// Chooses the product whose ID is "Sozialversicherung", not the product in
					// second position; the cast gives null if that product is not the Leben
					// product type.
					zweitesProdukt = Verkaufsprodukt.Produkt.FirstOrDefault(delegate(SYRIVO.Net.DM.Bipro.Tarifierung.BT_Produkt x)
					{
						return x.ID == "Sozialversicherung";
					}) as BT_Produkt;
				}
				return zweitesProdukt;
			}
		}

		public BT_KapitalbildendeVersicherung HV
		{
			get
			{
				if (hv == null && Produkt != null)
				{
					hv = Produkt.Elementarprodukt.FirstOrDefault() as BT_KapitalbildendeVersicherung;
				}
				return hv;
			}
		}

		private BT_Person VP
		{
			get
			{
				// The insured person is the partner whose PartnerID matches the main insurance's
				// insured person.
				if (vp == null && HV != null && HV.VersichertePerson != null)
				{
					vp = taa.Partner.FirstOrDefault(delegate(BT_Partner x)
					{
						return x.PartnerID == HV.VersichertePerson.PartnerID;
					}) as BT_Person;
				}
				return vp;
			}
		}

		public decimal? Stundensatz
		{
			get
			{
				// Expects VP to be resolved and uses only the first income entry. For example,
				// 3000 monthly at 40 weekly hours gives 3000 / (40 * 4.3333) = 17.3078, which
				// rounds to 17.31.
				if (!VP.Einkommen.Any() || !VP.Einkommen[0].Wochenstunden.HasValue || !VP.Einkommen[0].Bruttomonatseinkommen.HasValue)
				{
					return null;
				}
				return Math.Round(VP.Einkommen[0].Bruttomonatseinkommen.Value / (VP.Einkommen[0].Wochenstunden.Value * WOCHEN_IM_MONAT), 2, MidpointRounding.AwayFromZero);
			}
		}

		public static bool IstProduktFuerArbeitgeberAntrag(BT_Produkt produkt)
		{
			return produkt != null && produkt.ID == "Sozialversicherung";
		}

		public string SvText
		{
			get
			{
				if (Produkt == null || !Produkt.Beginn_DateTime.HasValue)
				{
					return null;
				}
				// RV and AV rates for the product start date are halved to give one party's share.
				string text = string.Format("(RV {0:N2}%, AV {1:N2}%", BT_SozVers.BeitragssatzGrv(Produkt.Beginn_DateTime.Value) / 2m, BT_SozVers.BeitragssatzArbeitslos(Produkt.Beginn_DateTime.Value) / 2m);
				// Privately insured people get no KV and PV part, so the bracket closes after AV.
				if (VP != null && VP.IstPrivatKrankenVersichert())
				{
					return text += ")";
				}
				// KV uses the non-reduced rate halved. PV comes from the employer care rate
				// without halving and shows three decimals.
				return text += string.Format(", KV {0:N2}%, PV {1:N3}%)", BT_SozVers.BeitragssatzKV(Produkt.Beginn_DateTime.Value, _ermaessigt: false) / 2m, BT_SozVers.BeitragssatzPflegeAG(Produkt.Beginn_DateTime.Value, null));
			}
		}

		public decimal? Gehaltsdurchschnitt12Monate(DateTime? datum)
		{
			if (!datum.HasValue)
			{
				return null;
			}
			BT_AnalyseDaten analyseDaten = taa.ZusaetzlicheGeschaeftsvorgangDaten.OfType<BT_AnalyseDaten>().FirstOrDefault();
			if (analyseDaten == null)
			{
				return null;
			}
			BT_NettoVerlauf nettoVerlauf = analyseDaten.NettoVerlauf.FirstOrDefault();
			if (nettoVerlauf == null)
			{
				return null;
			}
			BT_Produkt vertragsProdukt = taa.Verkaufsprodukt.First().Produkt.OfType<BT_Produkt>().First();
			// The contribution is searched in order: employee contribution on the main insurance,
			// then on the product, then, for Entgeldumwandlung only, the product's total
			// contribution.
			BT_Beitrag beitrag = vertragsProdukt.GetHauptVersicherung().Beitrag.FirstOrDefault((BT_Beitrag x) => x.ArtID == BT_EnumBeitragErweitert.Arbeitnehmerbeitrag);
			if (beitrag == null)
			{
				beitrag = vertragsProdukt.Beitrag.FirstOrDefault((BT_Beitrag x) => x.ArtID == BT_EnumBeitragErweitert.Arbeitnehmerbeitrag);
			}
			if (beitrag == null)
			{
				BT_ST_Finanzierungsform? finanzierungsform = vertragsProdukt.BAV.Finanzierungsform;
				if (finanzierungsform == BT_ST_Finanzierungsform.Entgeldumwandlung)
				{
					beitrag = vertragsProdukt.Beitrag.FirstOrDefault((BT_Beitrag x) => x.ArtID == BT_EnumBeitragBasis.GesamtbeitragGemaessInkl_01);
				}
			}
			DateTime? beginn = vertragsProdukt.Beginn_DateTime;
			if (!beginn.HasValue)
			{
				return null;
			}
			decimal gehaltsdurchschnitt = 0m;
			decimal monatsbeitrag = 0m;
			int monateSeitBeginn = 0;
			// Is 1 when the reference month is not after the start month. This moves the year
			// lookup back a further 11 months.
			int vorjahresFaktor = ((datum.Value.Month <= beginn.Value.Month) ? 1 : 0);
			if (beginn.Differenz(datum).LaufzeitJahre >= 0)
			{
				// Months from the start month to the reference month, wrapping over the year end.
				// For example, start in March and reference in January gives 1 + 12 - 3 = 10;
				// reference in May gives 2.
				monateSeitBeginn = ((beginn.Value.Month > datum.Value.Month) ? (datum.Value.Month + 12 - beginn.Value.Month) : (datum.Value.Month - beginn.Value.Month));
				for (int i = 0; i < nettoVerlauf.Verlaufseintrag.Count; i++)
				{
					// The matched year is the year of the reference date minus one month, or minus
					// twelve months when the factor is 1. If several entries match, the last one
					// wins; if none match, the average stays 0.
					if (nettoVerlauf.Verlaufseintrag[i].Jahr == datum.Value.AddMonths(-1).AddMonths(vorjahresFaktor * -11).Year)
					{
						decimal anteilAktuellesJahr = nettoVerlauf.Verlaufseintrag[i].Bruttoeinkommen.Value * monateSeitBeginn;
						int vorjahrIndex = i - 1;
						// The entry directly before the match is taken as the previous year. For
						// example, 2 months at 3600 and 10 at 3000 give (7200 + 30000) / 12 =
						// 3100.
						gehaltsdurchschnitt = (anteilAktuellesJahr + nettoVerlauf.Verlaufseintrag[vorjahrIndex].Bruttoeinkommen.Value * (12 - monateSeitBeginn)) / 12m;
					}
				}
				BT_Dauer beitragszahldauer = Beitragszahldauer;
				int beitragsfreieMonate = 0;
				if (beitragszahldauer != null)
				{
					int laufzeitJahre = vertragsProdukt.Dauer.LaufzeitJahre ?? 0;
					int zahldauerJahre = beitragszahldauer.LaufzeitJahre ?? 0;
					int laufzeitMonate = vertragsProdukt.Dauer.LaufzeitMonate ?? 0;
					int zahldauerMonate = beitragszahldauer.LaufzeitMonate ?? 0;
					// The contribution-free months are the term minus the payment duration, each
					// counted as years * 12 minus months, capped at 12. For example, a term of 30
					// years and a payment duration of 29 years give 12.
					beitragsfreieMonate = Math.Min(12, laufzeitJahre * 12 - laufzeitMonate - (zahldauerJahre * 12 - zahldauerMonate));
				}
				if (beitrag != null)
				{
					BT_ST_Zahlungsweise? zahlungsweise = beitrag.Zahlungsweise;
					if (zahlungsweise.HasValue)
					{
						// Payment modes not listed leave the monthly contribution at 0.
						switch (zahlungsweise.Value)
						{
						case BT_ST_Zahlungsweise.Jaehrlich_1:
							monatsbeitrag = beitrag.Betrag.Value / 12m;
							break;
						case BT_ST_Zahlungsweise.Halbjaehrlich_2:
							monatsbeitrag = beitrag.Betrag.Value / 6m;
							break;
						case BT_ST_Zahlungsweise.Vierteljaehrlich_4:
							monatsbeitrag = beitrag.Betrag.Value / 4m;
							break;
						case BT_ST_Zahlungsweise.Monatlich_8:
							monatsbeitrag = beitrag.Betrag.Value;
							break;
						}
					}
				}
				// Keeps only the paying share of the year. For example, 100 with 3 free months
				// becomes 75.
				monatsbeitrag = monatsbeitrag * (12 - beitragsfreieMonate) / 12m;
			}
			// When the date difference has negative years, both terms stay 0 and the result is 0.
			return gehaltsdurchschnitt - monatsbeitrag;
		}

		private BT_Dauer Beitragszahldauer
		{
			get
			{
				BT_TechnischeDaten technischeDaten = taa.ZusaetzlicheGeschaeftsvorgangDaten.OfType<BT_TechnischeDaten>().FirstOrDefault();
				if (technischeDaten != null)
				{
					// The value is read as "years,months". A part that does not parse leaves that
					// field null. The value is not cached and is parsed again on every access.
					string wertZuSchluessel = technischeDaten.GetWertZuSchluessel("beitragszahldauer");
					if (!string.IsNullOrWhiteSpace(wertZuSchluessel))
					{
						string[] array = wertZuSchluessel.Split(',');
						BT_Dauer dauer = new BT_Dauer();
						if (int.TryParse(array[0], out var jahre))
						{
							dauer.LaufzeitJahre = jahre;
						}
						if (int.TryParse(array[1], out var monate))
						{
							dauer.LaufzeitMonate = monate;
						}
						return dauer;
					}
				}
				return null;
			}
		}

		public BT_BeratungArbeitgeberWertkonto BeratungsbogenArbeitgeber
		{
			get
			{
				if (beratungsbogenArbeitgeber == null)
				{
					beratungsbogenArbeitgeber = taa.ZusaetzlicheGeschaeftsvorgangDaten.OfType<BT_BeratungArbeitgeberWertkonto>().FirstOrDefault();
					if (beratungsbogenArbeitgeber == null)
					{
						taa.ZusaetzlicheGeschaeftsvorgangDaten.Add(beratungsbogenArbeitgeber = new BT_BeratungArbeitgeberWertkonto());
					}
				}
				return beratungsbogenArbeitgeber;
			}
		}

		public BT_Beratung BeratungsbogenArbeitnehmer
		{
			get
			{
				if (beratungsbogenArbeitnehmer == null)
				{
					// The employer form is excluded here because it is also a BT_Beratung.
					beratungsbogenArbeitnehmer = taa.ZusaetzlicheGeschaeftsvorgangDaten.OfType<BT_Beratung>().FirstOrDefault((BT_Beratung x) => !(x is BT_BeratungArbeitgeberWertkonto));
					if (beratungsbogenArbeitnehmer == null)
					{
						taa.ZusaetzlicheGeschaeftsvorgangDaten.Add(beratungsbogenArbeitnehmer = new BT_Beratung());
					}
				}
				return beratungsbogenArbeitnehmer;
			}
		}

		public bool? GetWertWunsch(BT_ST_Wunsch wunsch)
		{
			// Returns null when the employer form has no wish of that type or its consent is
			// unset.
			return BeratungsbogenArbeitgeber.Wunsch.FirstOrDefault((BT_Wunsch x) => x.ArtId == wunsch)?.Zustimmung;
		}

		public bool? GetWertErlaeuterung(BT_ST_Erlaeuterung erlaeuterung, bool bbAG)
		{
			// bbAG selects the employer form. The reasons of all recommendations are searched
			// together for the first explanation of the given type.
			return (bbAG ? BeratungsbogenArbeitgeber : BeratungsbogenArbeitnehmer).Empfehlung.SelectMany((BT_Empfehlung x) => x.Grund).OfType<BT_Erlaeuterung>().FirstOrDefault((BT_Erlaeuterung x) => x.ArtID == erlaeuterung)?.Zustimmung;
		}
	}
}
