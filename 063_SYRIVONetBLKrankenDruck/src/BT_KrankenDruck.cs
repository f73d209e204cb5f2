/*
 * Yes/no checks for a health-insurance print class, covering its KrankenProdukte, their elementary
 * products and their insured persons. The static checks take a sequence of elementary products and
 * compare the TarifID of each BT_Tarif with KV_TarifID of listed KV_TARIFE values. Blank IDs and
 * entries that are not BT_Tarif are skipped. The instance checks mostly share one filter: the
 * product is non-null, it has elementary products, its first insured person exists, and
 * HolePartner resolves that person's PartnerID to a BT_Person. HatStandardfragen takes priority
 * over HatPflegefragen and HatAlternativfragen.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using SYRIVO.Net.DM.Bipro.Tarifierung;
using SYRIVO.Net.BL.KrankenBasis;
using SYRIVO.Net.DM.Druck;
using SYRIVO.Net.DM.Bipro.Kranken;
using SYRIVO.Net.BL.Basis;
using SYRIVO.Net.BL.BasisDruck;
using SYRIVO.Net.BL.Benutzerverwaltung.API;
using SYRIVO.Net.DM.Bipro.Datentypen;
using SYRIVO.Net.DM.Bipro.Partner;
using SYRIVO.Net.DM.Zendelio.Kranken;
using SYRIVO.Net.BL.SteuerRechner;
using SYRIVO.Net.Global;
using BT_Tarif = SYRIVO.Net.DM.Bipro.Kranken.BT_Tarif;


namespace SYRIVO.Net.BL.KrankenDruck
{
	public partial class BT_KrankenDruck: BT_KrankenBasis
	{
		private string _pfadImages;
		private string m_elmevexDateiName;
		private List<BT_DruckVarWert> werteListe;
		private BT_DruckVarWert varWert;
		private BT_DruckInfo druckInf;
		readonly bool _hatTarifNpv;
		readonly bool _istAuslandsreise;
		readonly bool _istPflegeversicherung;
		bool _blockBeiblätterGesetztJn;

		bool? _prüfergebnisseJeVpJn;

		/// <summary>
		/// True only when HatStandardfragen is false and some tariff matches one of the four
		/// PWP/PWT variants. For example, a list holding both an RTM and a PWP tariff gives false,
		/// because the standard check wins.
		/// </summary>
		private static bool HatPflegefragen(IEnumerable<BT_Elementarprodukt> ep)
		{
			if (!HatStandardfragen(ep))
			{
				foreach (BT_Tarif tarif in ep.OfType<BT_Tarif>().Where(t => !string.IsNullOrWhiteSpace(t.TarifID)))
				{
					if (KV_TarifID(BT_Tarif.KV_TARIFE.PWP).Equals(tarif.TarifID) || KV_TarifID(BT_Tarif.KV_TARIFE.PWP2010).Equals(tarif.TarifID)
						|| KV_TarifID(BT_Tarif.KV_TARIFE.PWT).Equals(tarif.TarifID) || KV_TarifID(BT_Tarif.KV_TARIFE.PWT2010).Equals(tarif.TarifID))
					{
						return true;
					}
				}
			}
			return false;
		}

		/// <summary>
		/// Returns true at the first tariff matching any listed RT, TK, SM or NVG variant. Empty
		/// input, or input with only blank IDs, gives false.
		/// </summary>
		private static bool HatStandardfragen(IEnumerable<BT_Elementarprodukt> ep)
		{
			foreach (BT_Tarif tarif in ep.OfType<BT_Tarif>().Where(t => !string.IsNullOrWhiteSpace(t.TarifID)))
			{
				if (KV_TarifID(BT_Tarif.KV_TARIFE.RTM).Equals(tarif.TarifID) || KV_TarifID(BT_Tarif.KV_TARIFE.RTW).Equals(tarif.TarifID)
					|| KV_TarifID(BT_Tarif.KV_TARIFE.RTW2010).Equals(tarif.TarifID) || KV_TarifID(BT_Tarif.KV_TARIFE.RTU).Equals(tarif.TarifID)
					|| KV_TarifID(BT_Tarif.KV_TARIFE.RTU2010).Equals(tarif.TarifID) || KV_TarifID(BT_Tarif.KV_TARIFE.RTU2011).Equals(tarif.TarifID)
					|| KV_TarifID(BT_Tarif.KV_TARIFE.TK_EU).Equals(tarif.TarifID)
					|| KV_TarifID(BT_Tarif.KV_TARIFE.TK_EU_2011).Equals(tarif.TarifID) || KV_TarifID(BT_Tarif.KV_TARIFE.TK_WELT).Equals(tarif.TarifID)
					|| KV_TarifID(BT_Tarif.KV_TARIFE.TK_WELT_2011).Equals(tarif.TarifID) || KV_TarifID(BT_Tarif.KV_TARIFE.RTM2011).Equals(tarif.TarifID)
					|| KV_TarifID(BT_Tarif.KV_TARIFE.RTM2010).Equals(tarif.TarifID) || KV_TarifID(BT_Tarif.KV_TARIFE.SM).Equals(tarif.TarifID)
					|| KV_TarifID(BT_Tarif.KV_TARIFE.NVG).Equals(tarif.TarifID))
				{
					return true;
				}
			}
			return false;
		}

		/// <summary>
		/// Same pattern as HatPflegefragen but matches KVL alone, so a KVL tariff next to any
		/// standard tariff gives false.
		/// </summary>
		private static bool HatAlternativfragen(IEnumerable<BT_Elementarprodukt> ep)
		{
			if (!HatStandardfragen(ep))
			{
				foreach (BT_Tarif tarif in ep.OfType<BT_Tarif>().Where(t => !string.IsNullOrWhiteSpace(t.TarifID)))
					if (KV_TarifID(BT_Tarif.KV_TARIFE.KVL).Equals(tarif.TarifID))
					{
						return true;
					}
			}
			return false;
		}

		/// <summary>
		/// Not gated by HatStandardfragen. NVG is listed here and in HatStandardfragen, so a lone
		/// NVG tariff makes both checks true.
		/// </summary>
		private static bool HatZahnfrage(IEnumerable<BT_Elementarprodukt> ep)
		{
			foreach (BT_Tarif tarif in ep.OfType<BT_Tarif>().Where(t => !string.IsNullOrWhiteSpace(t.TarifID)))
			{
				if (KV_TarifID(BT_Tarif.KV_TARIFE.TRT).Equals(tarif.TarifID) || KV_TarifID(BT_Tarif.KV_TARIFE.TRZ).Equals(tarif.TarifID)
					|| KV_TarifID(BT_Tarif.KV_TARIFE.NVG).Equals(tarif.TarifID))
				{
					return true;
				}
			}
			return false;
		}

		/// <summary>
		/// Every qualifying product must be a travel product: the first qualifying product that is
		/// not returns false at once. The flag records that at least one was seen, so zero
		/// qualifying products give false. Example: two qualifying products, the first travel and
		/// the second not, give false.
		/// </summary>
		private bool IstAuslandreiseversicherung()
		{
			var hatMindestens1Produkt = false;
			foreach (BT_KrankenProdukt kp in this.KrankenProdukte.Where(kp => kp != null && kp.Elementarprodukt.Count > 0 &&
			                                                                  kp.VersichertePerson.FirstOrDefault() != null &&
			                                                                  HolePartner(kp.VersichertePerson.FirstOrDefault().PartnerID) is BT_Person))
			{
				if (kp.IstAuslandsreise())
				{
					hatMindestens1Produkt = true;
				}
				else
				{
					return false;
				}
			}
			return hatMindestens1Produkt;
		}

		/// <summary>
		/// This filter requires at least one BT_Tarif and a non-blank PartnerID rather than just a
		/// non-empty Elementarprodukt list. It returns true at the first insured person whose
		/// transfer values are present.
		/// </summary>
		private bool HatÜbertragungswerte()
		{
			foreach (BT_KrankenProdukt kp in this.KrankenProdukte.Where(kp => kp != null && kp.Elementarprodukt.OfType<BT_Tarif>().Any()
			                                                                  && kp.VersichertePerson.FirstOrDefault() != null &&
			                                                                  !string.IsNullOrWhiteSpace(
				                                                                  kp.VersichertePerson.FirstOrDefault().PartnerID)))
			{
				if (HatÜbertragungswerte(this.HolePartner(kp.VersichertePerson.FirstOrDefault().PartnerID) as BT_Person))
				{
					return true;
				}
			}
			return false;
		}

		/// <summary>
		/// Counts only values that are not estimated: when UebertagungswertGeschaezt is true for
		/// the partner, the result is false. Only the first BT_Partnerdaten is read, and either a
		/// Kranken or a Pflege value is enough. A null person, as from a failed as-cast, gives
		/// false.
		/// </summary>
		private bool HatÜbertragungswerte(BT_Person person)
		{
			if (person != null)
			{
				if (!this.UebertagungswertGeschaezt(person.PartnerID))
				{
					var partnerKunde = person.ZusaetzlichePartnerdaten.OfType<BT_Partnerdaten>().FirstOrDefault();
					if (partnerKunde != null && partnerKunde.Uebertragungswerte != null)
					{
						if (partnerKunde.Uebertragungswerte.Kranken != null || partnerKunde.Uebertragungswerte.Pflege != null)
						{
							return true;
						}
					}
				}
			}
			return false;
		}

		private bool HatÜbertragungswertePrognosedaten()
		{
			// Uses the Count > 0 filter with a non-blank PartnerID, then checks each first insured
			// person in turn.
			foreach (BT_KrankenProdukt kp in this.KrankenProdukte.Where(kp => kp != null && kp.Elementarprodukt.Count > 0 && kp.VersichertePerson.FirstOrDefault() != null && !string.IsNullOrWhiteSpace(kp.VersichertePerson.FirstOrDefault().PartnerID)))
			{
				if (HatÜbertragungswertePrognosedaten(this.HolePartner(kp.VersichertePerson.FirstOrDefault().PartnerID) as BT_Person))
				{
					return true;
				}
			}
			return false;
		}

		/// <summary>
		/// Mirror of the actual-value check: it applies only when the values are estimated. Then it
		/// needs either a full cover flagged true with a VersichertSeit date, or a positive care
		/// premium. A Betrag of 0 does not satisfy the second branch.
		/// </summary>
		private bool HatÜbertragungswertePrognosedaten(BT_Person person)
		{
			if (person != null)
			{
                var h = person.PartnerID;
				if (this.UebertagungswertGeschaezt(h))
				{
					if ((person.PrivateKrankenversicherung != null) 
						&& (person.PrivateKrankenversicherung.Vollversicherung.HasValue) 
						&& (person.PrivateKrankenversicherung.Vollversicherung == true) 
						&& (person.PrivateKrankenversicherung.VersichertSeit_DateTime.HasValue))
					{
						return true;
					}
					if ((person.PrivatePflegepflichtversicherung != null) 
						&& (person.PrivatePflegepflichtversicherung.Beitrag != null) 
						&& (person.PrivatePflegepflichtversicherung.Beitrag.Betrag.HasValue) 
						&& (person.PrivatePflegepflichtversicherung.Beitrag.Betrag.Value > 0))
					{
						return true;
					}
				}
			}
			return false;
		}

		private bool HatKeineVorversicherung(BT_Person _person)
		{
			return false;
		}

		/// <summary>
		/// Any-match over the qualifying products, unlike IstAuslandreiseversicherung, which needs
		/// all of them to match.
		/// </summary>
		private bool HatVollversicherung()
		{
			foreach (var kp in this.KrankenProdukte.Where(kp => kp != null && kp.Elementarprodukt.Count > 0 && kp.VersichertePerson.FirstOrDefault() != null && this.HolePartner(kp.VersichertePerson.FirstOrDefault().PartnerID) is BT_Person))
			{
				if (kp.IstVollversicherung())
					return true;
			}
			return false;
		}

		private bool HatBeihilfeversicherung()
		{
			foreach (BT_KrankenProdukt kp in this.KrankenProdukte.Where(kp => kp != null && kp.Elementarprodukt.Count > 0 && kp.VersichertePerson.FirstOrDefault() != null && this.HolePartner(kp.VersichertePerson.FirstOrDefault().PartnerID) is BT_Person))
			{
				if (kp.IstBeihilfe())
					return true;
			}
			return false;
		}

		private bool HatZusatzversicherung()
		{
			foreach (var kp in this.KrankenProdukte.Where(kp => kp != null && kp.Elementarprodukt.Count > 0 && kp.VersichertePerson.FirstOrDefault() != null && this.HolePartner(kp.VersichertePerson.FirstOrDefault().PartnerID) is BT_Person))
			{
				if (kp.IstZusatzversicherung())
					return true;
			}
			return false;
		}

		private bool HatKleineAnwartschaft()
		{
			// Scans every tariff of every non-null product with elementary products, without the
			// insured-person filter. It returns true at the first KleineAnwartschaft_1.
			foreach (var kp in this.KrankenProdukte)
				if (kp != null && kp.Elementarprodukt.Count > 0)
					foreach (BT_Elementarprodukt ep in kp.Elementarprodukt)
						if ((ep is BT_Tarif) && ((ep as BT_Tarif).AnwartschaftID == BT_ST_Anwartschaft.KleineAnwartschaft_1))
						{
							return true;
						}
			return false;
		}

		private bool HatGrosseAnwartschaft()
		{
			// Same scan as HatKleineAnwartschaft, but looks for GrosseAnwartschaft_2.
			foreach (var kp in this.KrankenProdukte)
				if ((kp != null) && (kp.Elementarprodukt.Count > 0))
					foreach (BT_Elementarprodukt ep in kp.Elementarprodukt)
						if ((ep is BT_Tarif) && ((ep as BT_Tarif).AnwartschaftID == BT_ST_Anwartschaft.GrosseAnwartschaft_2))
						{
							return true;
						}
			return false;
		}

		private bool HatNettotarife()
		{
			foreach (var kp in this.KrankenProdukte.Where(kp => kp != null && kp.Elementarprodukt.Count > 0 && kp.VersichertePerson.FirstOrDefault() != null && this.HolePartner(kp.VersichertePerson.FirstOrDefault().PartnerID) is BT_Person))
			{
				// A product with no WeitereBerechnungsgrundlage value never counts; only
				// Umlagesatz does.
				if (kp.WeitereBerechnungsgrundlage.HasValue && kp.WeitereBerechnungsgrundlage.Value == BT_ST_WeitereBerechnungsgrundlage.Umlagesatz)
				{
					return true;
				}
			}
			return false;
		}

		/// <summary>
		/// Decided solely by the KV_BKKGS right of the current user context, not by the products.
		/// </summary>
		private bool IstBKKZalvaro()
		{
			return this.IstRechtVorhanden(BT_Rechtezugriff.KV_BKKGS);
		}

		/// <summary>
		/// Likewise decided only by the KV_Kundenversion right.
		/// </summary>
		private bool IstKundenversion()
		{
			return this.IstRechtVorhanden(BT_Rechtezugriff.KV_Kundenversion);
		}

		private bool HatTarif(string tarif)
		{
			// A null tariff ID returns false without scanning; otherwise the match is delegated to
			// each qualifying product.
			if (tarif != null)
				foreach (var kp in this.KrankenProdukte.Where(kp => kp != null && kp.Elementarprodukt.Count > 0 && kp.VersichertePerson.FirstOrDefault() != null && this.HolePartner(kp.VersichertePerson.FirstOrDefault().PartnerID) is BT_Person))
				{
					if (kp.HatTarif(tarif))
						return true;
				}
			return false;
		}

		private bool HatTarife(List<string> tarife)
		{
			// Same as HatTarif but for a list; a null list gives false, and the list is passed
			// unchanged to each product's HatTarife.
			if (tarife != null)
				foreach (var kp in this.KrankenProdukte.Where(kp => kp != null && kp.Elementarprodukt.Count > 0 && kp.VersichertePerson.FirstOrDefault() != null && this.HolePartner(kp.VersichertePerson.FirstOrDefault().PartnerID) is BT_Person))
				{
					if (kp.HatTarife(tarife))
						return true;
				}
			return false;
		}

		/// <summary>
		/// Checks a single product instead of the whole set. Unlike HatPflegefragen, it also
		/// accepts DPV and ignores standard tariffs. A null product, or one without matching
		/// tariffs, gives false.
		/// </summary>
		private static bool HatPflegeversicherung(BT_KrankenProdukt krankenProdukt)
		{
			if (krankenProdukt != null)
			{
				foreach (BT_Tarif tarif in krankenProdukt.Elementarprodukt.OfType<BT_Tarif>().Where(t => t != null && !String.IsNullOrWhiteSpace(t.TarifID)))
				{
					if (tarif.TarifID == KV_TarifID(BT_Tarif.KV_TARIFE.PWP2010)
						|| tarif.TarifID == KV_TarifID(BT_Tarif.KV_TARIFE.PWP)
						|| tarif.TarifID == KV_TarifID(BT_Tarif.KV_TARIFE.PWT)
						|| tarif.TarifID == KV_TarifID(BT_Tarif.KV_TARIFE.PWT2010)
						|| tarif.TarifID == KV_TarifID(BT_Tarif.KV_TARIFE.DPV))
					{
						return true;
					}
				}
			}
			return false;
		}
	}
}
