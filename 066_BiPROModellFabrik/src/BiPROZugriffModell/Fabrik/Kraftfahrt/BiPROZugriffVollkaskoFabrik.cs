/*
 * Builds Vollkasko motor products by setting options on a ProduktVollkasko and calling its
 * ErstelleProdukt with TAA access and Verkaufsprodukt data. ErstelleProdukt reads both from a
 * Verkaufsprodukt access object, adds the built product to it and returns it wrapped in a
 * BiPROZugriffProduktKFZ; ErstelleProduktKFZVollkasko takes every option as a parameter and
 * returns the built product as is, neither added anywhere nor wrapped.
 */
using SYRIVO.Net.DM.Bipro.Datentypen;
using SYRIVO.Net.DM.Bipro.Tarifierung;
using SYRIVO.Net.DM.Zendelio.Allgemein;
using SYRIVO.Net.DM.Zendelio.Kraftfahrt;
using ProduktModell.Privat.Kraftfahrt;
using OBRENIX.Businesslogik.BiPROZugriff.Interfaces;
using OBRENIX.Businesslogik.BiPROZugriff.Interfaces.Kraftfahrt;
using OBRENIX.Businesslogik.BiPROZugriff.Interfaces.Tarifierung;
using OBRENIX.Businesslogik.BiPROZugriff.Kraftfahrt;
using System;

namespace BiPROZugriffModell.Fabrik.Kraftfahrt
{
	public class BiPROZugriffVollkaskoFabrik
	{
		public static IBiPROZugriffProduktKFZ ErstelleProdukt(IBiPROZugriffVerkaufsproduktTorrania vpZugriff, BT_EnumPaketErweitert paket)
		{
			// Only Paket comes from the caller; WillkommensBonus is forced off, the
			// Konzerngesellschaft is fixed, and all other options keep their ProduktVollkasko
			// defaults.
			var produkt = new ProduktVollkasko
			{
				Paket = paket,
				WillkommensBonus = false,
				Konzerngesellschaft = BT_ST_Konzerngesellschaft.IXVAVEL_SachsenAnhalt_Lebewohl
			}.ErstelleProdukt(vpZugriff.TaaZugriff, vpZugriff.VerkaufsproduktDaten);

			vpZugriff.AddProdukt(produkt);
			return new BiPROZugriffProduktKFZ(produkt, vpZugriff.VerkaufsproduktDaten);
		}


		public static IBiPROZugriffKfzVersicherung ErstelleProduktKFZVollkasko(
			IBiPROZugriffTAA taaZugriff,
			BT_Verkaufsprodukt verkaufsprodukt,
			DateTime? tarifgeneration,
			BT_EnumPaketErweitert paket,
			BT_ST_Konzerngesellschaft? kg,
			BT_ST_Zahlungsweise? zahlweise,
			BT_ST_DeckungsartKV? deckungsartKV,
			string SFKlasse,
			BT_EnumSFEinstufungsgrundBasis SFEinstufungsgrund,
			bool wohneigentum,
			bool GAPVersicherung,
			bool kaskoPlus,
			bool rabattSchutzKasko,
			bool schutzBrief,
			bool unfallHilfe,
			bool werkstattPlus,
			bool unfallHelfer,
			bool willkommensBonus,
			string produktBezeichnung)
		{
			// A null or empty SFKlasse falls back to Klasse0_0; otherwise GetEnumItem resolves the
			// string and its result is cast through object, so no user-defined conversion applies
			// and a mismatched runtime type throws InvalidCastException.
			var produkt = new ProduktVollkasko
			{
				Paket = paket,
				Tarifgeneration = tarifgeneration,
				Konzerngesellschaft = kg,
				Zahlweise = zahlweise,
				Deckungsart = deckungsartKV,
				SFKlasse = string.IsNullOrEmpty(SFKlasse) ? BT_EnumSFKlasseKFVBasis.Klasse0_0 : (BT_EnumSFKlasseKFVBasis)(object)BT_EnumSFKlasseKFVErweitert.GetEnumItem(SFKlasse),
				SFEinstufungsgrund = SFEinstufungsgrund,
				VNHatWohneigentum = wohneigentum,
				GAPDeckungWirdAbgeschlossen = GAPVersicherung,
				KaskoPlusWirdAbgeschlossen = kaskoPlus,
				RabattSchutzWirdAbgeschlossen = rabattSchutzKasko,
				SchutzBriefAbschließen = schutzBrief,
				UnfallHilfeWirdAbgeschlossen = unfallHilfe,
				WerkstattPlusWirdAbgeschlossen = werkstattPlus,
				UnfallHelferWirdAbgeschlossen = unfallHelfer,
				WillkommensBonus = willkommensBonus,
				BezeichnungProdukt = produktBezeichnung
			}.ErstelleProdukt(taaZugriff, verkaufsprodukt);

			return produkt;
		}
	}
}
