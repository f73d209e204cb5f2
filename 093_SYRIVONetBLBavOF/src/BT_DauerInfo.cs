/*
 * Derives the payment duration and the contract duration of a BAV pension product from captured
 * field values. Each result goes to a caller-supplied setter together with the product, so these
 * methods never write a duration themselves. The payment duration comes from the
 * "Beitragszahlungsdauer" and "ZahlDauerMonate" child fields, falls back to the first non-top-up
 * contribution of the main insurance, and is capped at the product's own term. The contract
 * duration follows the pension start rule: either the years value as given, or an end date derived
 * from the insured person's birthday.
 */
using SYRIVO.Net.BL.Basis;
using SYRIVO.Net.BL.LebenOF;
using SYRIVO.Net.DM.Bipro.Datentypen;
using SYRIVO.Net.DM.Bipro.Leben;
using SYRIVO.Net.DM.Bipro.Partner;
using SYRIVO.Net.DM.Bipro.Tarifierung;
using SYRIVO.Net.DM.Zendelio.Allgemein;
using SYRIVO.Net.DM.Zendelio.Leben;
using SYRIVO.Net.DM.Schnittstelle;
using System;
using System.Linq;
using BT_Produkt = SYRIVO.Net.DM.Bipro.Leben.BT_Produkt;

namespace SYRIVO.Net.BL.BavOF
{
	/// <summary>
	/// Business-Logik für die BAV-Dauer
	/// </summary>
	public class BT_DauerInfo
	{
		/// <summary>
		/// Befüllt BZD im Fall BAV-Rente
		/// </summary>
		/// <param name="produkt"></param>
		/// <param name="efi"></param>
		/// <param name="setBeitragsDauer"></param>
		public static void FuelleBiproBeitragsdauer(
			BT_Produkt produkt,
			BT_ErfassungsfeldInfo efi,
			Action<int?, int?, BT_Produkt> setBeitragsDauer)
		{
			// Dauer is read unconditionally further down for the cap, so a missing product
			// duration stops here with an exception.
			if (produkt.Dauer == null)
			{
				throw new Exception("Fehler beim Setzen der BZD: Die Dauer des Produkts darf nicht null sein.");
			}
			BT_ErfassungsfeldInfo<int?> beitragszahldauerJahreEfi = efi.KindInfos.FirstOrDefault(x => x.Schluessel == "Beitragszahlungsdauer") as BT_ErfassungsfeldInfo<int?>;
			BT_ErfassungsfeldInfo<int?> beitragszahldauerMonateEfi = efi.KindInfos.FirstOrDefault(x => x.Schluessel == "ZahlDauerMonate") as BT_ErfassungsfeldInfo<int?>;
			BT_Beitrag currentBeitragPresentDauer;

			var beitragsDauer = new BT_Dauer();

			var elementarprodukt = produkt.GetHauptVersicherung();
			var tarifoptimierungLaufzeit = produkt.Dauer.LaufzeitJahre;
			// Only a missing field is replaced; a field that exists keeps its captured value even
			// when that value is null.
			if (beitragszahldauerJahreEfi == null || beitragszahldauerMonateEfi == null)
			{
				// Top-up contributions are skipped, so the first regular contribution of the main
				// insurance supplies the fallback values.
				currentBeitragPresentDauer = elementarprodukt.Beitrag.FirstOrDefault(x => x.ArtID != BT_EnumBeitragErweitert.Zuzahlung);
				if (currentBeitragPresentDauer != null && currentBeitragPresentDauer.Dauer != null)
				{
					if (beitragszahldauerJahreEfi == null)
					{
						if (currentBeitragPresentDauer.Dauer.LaufzeitJahre.HasValue)
						{
							beitragszahldauerJahreEfi = BT_LebenEfiFactory.BeitragszahlungsDauerJahreEfi;
							beitragszahldauerJahreEfi.Wert = currentBeitragPresentDauer.Dauer.LaufzeitJahre;
						}
					}
					if (beitragszahldauerMonateEfi == null)
					{
						if (currentBeitragPresentDauer.Dauer.LaufzeitMonate.HasValue)
						{
							beitragszahldauerMonateEfi = BT_LebenEfiFactory.ZahlDauerMonateEfi;
							beitragszahldauerMonateEfi.Wert = currentBeitragPresentDauer.Dauer.LaufzeitMonate;
						}
					}
				}
			}
			if (beitragszahldauerJahreEfi != null)
			{
				beitragsDauer.LaufzeitJahre = beitragszahldauerJahreEfi.Wert;
			}
			if (beitragszahldauerMonateEfi != null)
			{
				beitragsDauer.LaufzeitMonate = beitragszahldauerMonateEfi.Wert;
			}
			// Example: product term 20 years, captured payment duration 25 years 6 months gives 20
			// years 0 months, and the captured months are dropped. A payment duration equal to the
			// term is kept because the test is strict.
			if (tarifoptimierungLaufzeit.HasValue &&
				beitragsDauer.LaufzeitJahre.HasValue &&
				beitragsDauer.LaufzeitJahre > tarifoptimierungLaufzeit)
			{
				beitragsDauer = new BT_Dauer { LaufzeitJahre = tarifoptimierungLaufzeit, LaufzeitMonate = 0 };
			}
			setBeitragsDauer(
				beitragsDauer.LaufzeitJahre,
				beitragsDauer.LaufzeitMonate,
				produkt);
		}

		/// <summary>
		/// Befüllt Dauer, im Fall BAV-Rente
		/// </summary>
		/// <param name="produkt"></param>
		/// <param name="efi"></param>
		/// <param name="rentenbeginn"></param>
		/// <param name="vp"></param>
		/// <param name="setDauer"></param>
		public static void FuelleBiproDauer(
			BT_Produkt produkt,
			BT_ErfassungsfeldInfo efi,
			BT_ST_VorgabeRentenbeginn? rentenbeginn,
			BT_Person vp,
			Action<int?, int?, BT_Produkt> setDauer)
		{
			// Without a begin date or a birth date the setter is never called.
			if (produkt == null || produkt.Beginn_DateTime == null || vp == null || vp.Geburtsdatum_DateTime == null)
			{
				return;
			}
			BT_ErfassungsfeldInfo<int?> efiJahre = efi.KindInfos.FirstOrDefault(x => x.Schluessel == "Jahre") as BT_ErfassungsfeldInfo<int?>;
			BT_ErfassungsfeldInfo<int?> efiMonate = efi.KindInfos.FirstOrDefault(x => x.Schluessel == "Monate") as BT_ErfassungsfeldInfo<int?>;
			// The years field is required here; the months field is optional.
			if (efiJahre == null)
			{
				return;
			}
			DateTime beginn = produkt.Beginn_DateTime.Value;
			DateTime geburtsDatum = vp.Geburtsdatum_DateTime.Value;

			// After the guarantee period only the years are passed on, with months set to null.
			if (rentenbeginn == BT_ST_VorgabeRentenbeginn.NachGarantiezeit)
			{
				setDauer(efiJahre.Wert, null, produkt);
			}
			else if (rentenbeginn == BT_ST_VorgabeRentenbeginn.MitErreichenDesRentenbeginns)
			{
				if (!efiJahre.Wert.HasValue)
				{
					return;
				}
				// Example: begin 1 March 2024, years 30 gives 1 March 2054; a birthday on 15 July
				// then gives 15 July 2054, which is adjusted to a month start before the duration
				// from begin is measured.
				var ablaufDatum = BerechneAblaufBeiVollendetemLebensjahr(beginn, geburtsDatum, efiJahre.Wert.Value);
				var dauer = BT_AllgemeineFunktionen.BerechneDauer(beginn, ablaufDatum);
				// If BerechneDauer yields null, the setter is not called.
				if (dauer != null)
				{
					setDauer(dauer.LaufzeitJahre, dauer.LaufzeitMonate, produkt);
				}
			}
			else
			{
				// Any other rule, including a null rule, passes the captured years and months
				// through unchanged.
				setDauer(efiJahre.Wert, efiMonate == null ? null : efiMonate.Wert, produkt);
			}
		}

		/// <summary>
		/// Gibt die Beitragszahlungsdauer
		/// </summary>
		public static int? GetBeitragsDauer(BT_Produkt produkt)
		{
			// The product's own contribution list is searched here, not the main insurance's list.
			// Contributions with payment mode Tarifoptimierung or without a duration are ignored,
			// and null is returned when none remains.
			var currentBeitrag = produkt.Beitrag.FirstOrDefault(btrg => btrg.Zahlungsweise != BT_ST_Zahlungsweise.Tarifoptimierung && btrg.Dauer != null);
			return currentBeitrag == null ? null : currentBeitrag.Dauer.LaufzeitJahre;
		}

		private static DateTime BerechneAblaufBeiVollendetemLebensjahr(DateTime beginn, DateTime gebDatum, int laufzeitJahre)
		{
			return BerechneRentenbeginnBeiVollendetemLebensjahr(BerechneErstenGeburtstagNachDatum(beginn.AddYears(laufzeitJahre), gebDatum));
		}

		private static DateTime BerechneErstenGeburtstagNachDatum(DateTime datum, DateTime gebDatum)
		{
			// The birthday is clamped to the month's length in the target year, so 29 February
			// becomes 28 February in a non-leap year.
			int tag = Math.Min(gebDatum.Day, DateTime.DaysInMonth(datum.Year, gebDatum.Month));
			DateTime geburtstag = new DateTime(datum.Year, gebDatum.Month, tag);
			// A birthday falling on the date itself counts, so the result is the first birthday on
			// or after the date.
			return geburtstag < datum ? geburtstag.AddYears(1) : geburtstag;
		}

		private static DateTime BerechneRentenbeginnBeiVollendetemLebensjahr(DateTime gebTag)
		{
			// A birthday on the first of a month is kept as the pension start; any other date is
			// handed to NaechsterMonatsErster.
			return gebTag.Day == 1 ? gebTag : BT_AllgemeineFunktionen.NaechsterMonatsErster(gebTag);
		}
	}
}
