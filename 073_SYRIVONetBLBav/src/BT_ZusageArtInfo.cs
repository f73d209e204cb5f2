/*
 * Maps a bAV product's promise type to one of four fixed instances, in both directions. Create
 * reads the Zusageform and WeitereZusageform on a product's BAV and finds the matching instance.
 * FuelleBipro takes a selection key and writes it back onto the product. The Auswahlliste methods
 * build the entries offered for a product, based on its Durchführungsweg, the person, the user's
 * rights and the calling context. AuswahlEintrag produces the Schluessel that FuelleBipro later
 * looks up, so those two methods must stay in agreement.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using SYRIVO.Net.BL.Basis;
using SYRIVO.Net.BL.Benutzerverwaltung.API;
using SYRIVO.Net.BL.Benutzerverwaltung.Contracts;
using SYRIVO.Net.DM.Bipro.Datentypen;
using SYRIVO.Net.DM.Bipro.Leben;
using SYRIVO.Net.DM.Bipro.Partner;
using SYRIVO.Net.DM.Zendelio.Leben;
using SYRIVO.Net.DM.Zendelio.Partner;
using SYRIVO.Net.DM.Schnittstelle;

namespace SYRIVO.Net.BL.BAV
{
	/// <summary>
	/// Only private constructors exist, so the four static fields are the complete set of
	/// instances, and Alle yields them in a fixed order.
	/// </summary>
	public class BT_ZusageArtInfo : BT_InfoBasis
	{
		public static readonly BT_ZusageArtInfo BeitragsorientierteLeistungszusage =
			new BT_ZusageArtInfo("Beitragsorientierte Leistungszusage", "BOLZ", BT_ST_Zusageform.zusage);

		public static readonly BT_ZusageArtInfo BeitragszusageMindestleistung =
			new BT_ZusageArtInfo(
				"Beitragszusage mit Mindestleistung",
				"BZML",
				BT_ST_Zusageform.zusage_zml);

		public static readonly BT_ZusageArtInfo Leistungszusage =
			new BT_ZusageArtInfo("Leistungszusage", "LZ", BT_ST_WeitereZusageform.Leistungszusage);

		/// <summary>
		/// Liquidation sets neither ZusageArt nor WeitereZusageArt. Create therefore matches it for
		/// any BAV whose two forms are both null.
		/// </summary>
		public static readonly BT_ZusageArtInfo Liquidation =
			new BT_ZusageArtInfo("Liquidationsversicherung", true);

		private BT_ZusageArtInfo(string text, string kurzschreibweise, BT_ST_Zusageform? zusageArt)
			: base(text)
		{
			Kurzschreibweise = kurzschreibweise;
			ZusageArt = zusageArt;
		}

		private BT_ZusageArtInfo(
			string text,
			string kurzschreibweise,
			BT_ST_WeitereZusageform weitereZusageArt)
			: base(text)
		{
			Kurzschreibweise = kurzschreibweise;
			WeitereZusageArt = weitereZusageArt;
		}

		private BT_ZusageArtInfo(string text, bool istLiqui)
			: base(text)
		{
			IstLiqui = istLiqui;
		}

		public BT_ST_Zusageform? ZusageArt { get; set; }

		public BT_ST_WeitereZusageform? WeitereZusageArt { get; set; }

		public string Kurzschreibweise { get; set; }

		public bool IstLiqui { get; set; }

		/// <summary>
		/// Returns null when the product or its BAV is missing. The nullable comparisons treat null
		/// == null as true. For example, Zusageform null with WeitereZusageform Leistungszusage
		/// matches Leistungszusage.
		/// </summary>
		public static BT_ZusageArtInfo Create(BT_Produkt lebenProdukt)
		{
			if (lebenProdukt == null || lebenProdukt.BAV == null)
			{
				return null;
			}

			return Alle().FirstOrDefault(
				x => x.ZusageArt == lebenProdukt.BAV.Zusageform
					&& x.WeitereZusageArt == lebenProdukt.BAV.WeitereZusageform);
		}

		/// <summary>
		/// auswahlText is compared to each instance's AuswahlEintrag().Schluessel. An unknown text
		/// only clears Zusageform and returns, without creating a BAV.
		/// </summary>
		public static void FuelleBipro(string auswahlText, BT_Produkt lebenProdukt)
		{
			if (lebenProdukt == null)
			{
				return;
			}

			BT_ZusageArtInfo zusageArtInfo = Alle()
				.FirstOrDefault(x => x.AuswahlEintrag().Schluessel == auswahlText);

			if (zusageArtInfo == null)
			{
				if (lebenProdukt.BAV != null)
				{
					lebenProdukt.BAV.Zusageform = null;
				}

				return;
			}

			if (lebenProdukt.BAV == null)
			{
				lebenProdukt.BAV = new DM.Bipro.Leben.BT_BAV();
			}

			// Both forms and the liquidation attribute are reset first, so an earlier choice does
			// not survive a switch. For example, going from Liquidationsversicherung to "zusage"
			// removes the attribute and then sets Zusageform to zusage.
			lebenProdukt.BAV.Zusageform = null;
			lebenProdukt.BAV.WeitereZusageform = null;

			if (lebenProdukt.FirmenProdukt != null
				&& lebenProdukt.FirmenProdukt.FirmenProduktAttribut != null)
			{
				lebenProdukt.FirmenProdukt.FirmenProduktAttribut.Remove(
					BT_ST_FirmenProduktAttribut.Liquidationsversicherung);
			}

			// Liquidation is stored as a FirmenProdukt attribute and leaves both BAV forms null,
			// which is the state Create maps back to Liquidation.
			if (zusageArtInfo.IstLiqui)
			{
				if (lebenProdukt.FirmenProdukt == null)
				{
					lebenProdukt.FirmenProdukt = new BT_FirmenProdukt();
				}

				lebenProdukt.FirmenProdukt.AddFirmenProduktAttribut(
					BT_ST_FirmenProduktAttribut.Liquidationsversicherung);
			}
			else
			{
				lebenProdukt.BAV.Zusageform = zusageArtInfo.ZusageArt;
				lebenProdukt.BAV.WeitereZusageform = zusageArtInfo.WeitereZusageArt;
			}
		}

		/// <summary>
		/// FirstOrDefault in Create and FuelleBipro returns the first match in this order.
		/// </summary>
		public static IEnumerable<BT_ZusageArtInfo> Alle()
		{
			yield return BeitragsorientierteLeistungszusage;
			yield return BeitragszusageMindestleistung;
			yield return Leistungszusage;
			yield return Liquidation;
		}

		public static List<BT_AuswahlEintrag<string>> Auswahlliste(
			BT_Produkt produkt,
			BT_Person person,
			IBT_Benutzer benutzer,
			bool istProduktTab,
			bool istAnalyseRechner,
			bool istSerienangebot)
		{
			// produkt, elementarprodukt and, in the product-tab branch, benutzer are dereferenced
			// without null checks.
			BT_Elementarprodukt elementarprodukt = produkt.GetHauptVersicherung();
			List<BT_AuswahlEintrag<string>> zusageArtListe = new List<BT_AuswahlEintrag<string>>();

			// A Pensionsfonds product gets only Leistungszusage, whatever the other flags are.
			if (produkt.IstPensionsfonds())
			{
				zusageArtListe.Add(Leistungszusage.AuswahlEintrag());
			}
			else
			{
				BT_AuswahlEintrag<string> bolzAuswahleintrag =
					BeitragsorientierteLeistungszusage.AuswahlEintrag();
				// AuswahlEintrag returns a new object on each call, so changing Wert here leaves
				// the static instance alone. The Schluessel used by FuelleBipro also stays the
				// same.
				if (produkt.IstPensionszusage() && !istSerienangebot)
				{
					bolzAuswahleintrag.Wert = "Beitragsorientierte Leistungszusage (BonusVorsorge flex)";
				}

				if (istProduktTab)
				{
					// BOLZ is hidden only for a Pensionszusage whose person has a Berufsstatus set
					// to something other than ArbeitnehmerArbeiter.
					if (!produkt.IstPensionszusage() || person == null
						|| (!person.GetBerufsstatus().HasValue || person.GetBerufsstatus()
							== BT_ST_Berufsstatus.ArbeitnehmerArbeiter))
					{
						zusageArtListe.Add(bolzAuswahleintrag);
					}

					if (!elementarprodukt.HatHinterbliebenenrente())
					{
						// && binds tighter than ||, so the condition reads (Direktversicherung
						// with Bav_DvBzmlErlaubt) or (Pensionskasse ohne Mitarbeiter with
						// Bav_ZeroGrenzen). It is only checked when there is no
						// Hinterbliebenenrente.
						if (produkt.IstDirektversicherung()
							&& benutzer.IstRechtVorhanden(
								BT_Rechtezugriff.Bav_DvBzmlErlaubt)
							|| produkt.IstPensionskasseOhneMitarbeiter()
							&& benutzer.IstRechtVorhanden(
								BT_Rechtezugriff.Bav_ZeroGrenzen))
						{
							zusageArtListe.Add(BeitragszusageMindestleistung.AuswahlEintrag());
						}
					}

					// This groups as (Unterstützungskasse with its right) or (Pensionszusage or
					// its Auslagerung, when employer-financed).
					if (produkt.IstUnterstuetzungskasse()
							&& benutzer.IstRechtVorhanden(
								BT_Rechtezugriff.Bav_Ukasse_LeistungszusageErlaubt)
						|| (produkt.IstPensionszusage()
							|| produkt.IstAuslagerungPensionszusage())
						&& produkt.IstArbeitgeberfinanzierteBav())
					{
						zusageArtListe.Add(Leistungszusage.AuswahlEintrag());
					}

					if (produkt.IstDirektversicherung()
						&& benutzer.IstRechtVorhanden(
							BT_Rechtezugriff.bAV_LiquidationsversicherungErlaubt)
						&& !istAnalyseRechner)
					{
						zusageArtListe.Add(Liquidation.AuswahlEintrag());
					}
				}
				else
				{
					// Outside the product tab the list always gets exactly one entry. It is BZML
					// for a non-GDV DVaG Direktversicherung when the user has the right, and BOLZ
					// otherwise.
					BT_KompaktVorbelegungInfo kompaktInfo = BT_KompaktVorbelegungInfo.Create(elementarprodukt);

					if (kompaktInfo != null
						&& kompaktInfo.ProduktAttribute.Contains(BT_ST_Produktattribut.Direktversicherung)
						&& kompaktInfo.ProduktAttribute.Contains(BT_ST_Produktattribut.DVaG)
						&& !kompaktInfo.WeitereProduktAttribute.Contains(
							BT_ST_WeiteresProduktAttribut.kein_GDV_Vertrag)
						&& benutzer != null
						&& benutzer.IstRechtVorhanden(BT_Rechtezugriff.Bav_DvBzmlErlaubt))
					{
						zusageArtListe.Add(BeitragszusageMindestleistung.AuswahlEintrag());
					}
					else
					{
						zusageArtListe.Add(bolzAuswahleintrag);
					}
				}
			}

			return zusageArtListe;
		}

		public static List<BT_AuswahlEintrag<string>> AuswahllisteSerienangebot(
			BT_Produkt produkt,
			BT_Person person,
			IBT_Benutzer benutzer)
		{
			List<BT_AuswahlEintrag<string>> zusageArtListe = new List<BT_AuswahlEintrag<string>>();

			// Reads BAV.Durchfuehrungsweg directly, so produkt.BAV must not be null. Otherwise it
			// delegates with istProduktTab false and istSerienangebot true, which gives one entry
			// with the plain BOLZ label.
			if (produkt.BAV.Durchfuehrungsweg == BT_ST_Durchfuehrungsweg.Pensionsfonds)
			{
				zusageArtListe.Add(Leistungszusage.AuswahlEintrag());
			}
			else
			{
				zusageArtListe = Auswahlliste(produkt, person, benutzer, false, false, true);
			}

			return zusageArtListe;
		}

		public static List<BT_AuswahlEintrag<string>> AuswahllistePzaRaldator(
			BT_Produkt produkt,
			BT_Person vp,
			IBT_Benutzer benutzer)
		{
			List<BT_AuswahlEintrag<string>> zusageArtListe = new List<BT_AuswahlEintrag<string>>();

			// Leistungszusage is kept only if it is already set and permitted. The result can be
			// empty.
			if (produkt.BAV.WeitereZusageform == BT_ST_WeitereZusageform.Leistungszusage
				&& benutzer.IstRechtVorhanden(BT_Rechtezugriff.Bav_AuslagerungRaldatorLeistungszusage))
			{
				zusageArtListe.Add(Leistungszusage.AuswahlEintrag());
			}

			if (vp.IstBeherrschenderGgf()
				|| benutzer.IstRechtVorhanden(BT_Rechtezugriff.bAV_AuslagerungInRaldatorBolz))
			{
				zusageArtListe.Add(BeitragsorientierteLeistungszusage.AuswahlEintrag());
			}

			return zusageArtListe;
		}

		public static List<BT_AuswahlEintrag<string>> AuswahllistePzaLeistungsempfaenger(
			BT_Auslagerung auslagerung,
			BT_Person vp,
			IBT_Benutzer benutzer)
		{
			List<BT_AuswahlEintrag<string>> zusageArtListe = new List<BT_AuswahlEintrag<string>>();

			if (auslagerung == null)
			{
				return zusageArtListe;
			}

			// Any AuslagerungRaldator value other than true counts as not outsourced.
			if (auslagerung.AuslagerungTaldaza != BT_ST_FinanzierungTaldaza.Beitragsfinanzierung
				|| auslagerung.AuslagerungRaldator == true)
			{
				zusageArtListe.Add(Leistungszusage.AuswahlEintrag());
			}

			if (auslagerung.AuslagerungRaldator == true)
			{
				if (vp.IstBeherrschenderGgf()
					|| benutzer.IstRechtVorhanden(BT_Rechtezugriff.bAV_AuslagerungInRaldatorBolz))
				{
					zusageArtListe.Add(BeitragsorientierteLeistungszusage.AuswahlEintrag());
				}
			}

			// An empty list receives a placeholder entry with null key and value. For example,
			// Beitragsfinanzierung without Raldator yields only that placeholder.
			if (zusageArtListe.Count == 0)
			{
				zusageArtListe.Add(new BT_AuswahlEintrag<string>(null, null));
			}

			return zusageArtListe;
		}

		/// <summary>
		/// Liquidation uses its Text as the key. The others use the enum name, so BOLZ gives
		/// "zusage" and Leistungszusage gives "Leistungszusage".
		/// </summary>
		public override BT_AuswahlEintrag<string> AuswahlEintrag()
		{
			if (IstLiqui)
			{
				return new BT_AuswahlEintrag<string>(Text, Text);
			}

			if (ZusageArt.HasValue)
			{
				return new BT_AuswahlEintrag<string>(ZusageArt.ToString(), Text);
			}

			return new BT_AuswahlEintrag<string>(WeitereZusageArt.ToString(), Text);
		}

		public static bool IstBolz(BT_Produkt produkt)
		{
			return IstZusage(produkt, BeitragsorientierteLeistungszusage);
		}

		public static bool IstLeistungszusage(BT_Produkt produkt)
		{
			return IstZusage(produkt, Leistungszusage);
		}

		/// <summary>
		/// Matches by Schluessel on the instance Create finds, so a product without a BAV yields
		/// false.
		/// </summary>
		private static bool IstZusage(BT_Produkt produkt, BT_ZusageArtInfo zusageArtInfo)
		{
			BT_ZusageArtInfo info = Create(produkt);
			if (info != null && info.Schluessel == zusageArtInfo.Schluessel)
			{
				return true;
			}
			else
			{
				return false;
			}
		}
	}
}
