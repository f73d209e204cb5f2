using SYRIVO.Net.BL.Basis;
using SYRIVO.Net.DM.Bipro.Leben;
using SYRIVO.Net.DM.Bipro.Tarifierung;
using SYRIVO.Net.DM.Zendelio.Allgemein;
using System;
using System.Collections.Generic;
using BT_Produkt = SYRIVO.Net.DM.Bipro.Leben.BT_Produkt;

namespace SYRIVO.Net.BL.BavOF
{
	/// <summary>
	/// Business-Logik für das Attribut Entgeltumwandlung (Datum)
	/// </summary>
	public class BT_EntgeltumwandlungInfo : BT_InfoMitSchluessel
	{
		/// <summary>
		/// Datum für die Entgeltumwandlung
		/// </summary>
		public DateTime? Datum { get; private set; }

		/// <summary>
		/// The key is what FuelleBipro and LeseBipro compare against, so it must stay
		/// "EinMonatVorher" or "ZuLvBeginn".
		/// </summary>
		private BT_EntgeltumwandlungInfo(DateTime? _datum, string _schluessel, string _text)
			: base(_text, _schluessel)
		{
			Datum = _datum;
		}


		/// <summary>
		/// Erstellt ein EntgeltumwandlungInfo für "ein Monat vorher"
		/// </summary>
		/// <param name="beginn">LV-Beginn</param>
		/// <returns></returns>
		public static BT_EntgeltumwandlungInfo VorherigerMonat(DateTime? beginn)
		{
			string text = "Ein Monat vor LV-Beginn";
			DateTime? datum = null;

			if (beginn.HasValue)
			{
				// AddMonths clamps the day, e.g. 31 March gives 28 or 29 February.
				datum = beginn.Value.AddMonths(-1);
				// Without a start date the fixed description stays and Datum is null.
				text = ErstelleAnzeigetext(datum.Value);
			}

			return new BT_EntgeltumwandlungInfo(datum, "EinMonatVorher", text);
		}

		/// <summary>
		/// Erstellt ein EntgeltumwandlungInfo für "zu LV-Beginn"
		/// </summary>
		/// <param name="beginn">LV-Beginn</param>
		/// <returns></returns>
		public static BT_EntgeltumwandlungInfo ZuBeginnLv(DateTime? beginn)
		{
			string text = "Zu LV-Beginn";
			DateTime? datum = null;

			if (beginn.HasValue)
			{
				datum = beginn;
				text = ErstelleAnzeigetext(datum.Value);
			}

			return new BT_EntgeltumwandlungInfo(datum, "ZuLvBeginn", text);
		}

		private static string ErstelleAnzeigetext(DateTime beginn)
		{
			// Month names follow the current thread culture.
			return beginn.ToString("MMMM yyyy");
		}

		/// <summary>
		/// Liefert die Liste der verfügbaren Auswahlwerte für das aktuelle Produkt.
		/// </summary>
		/// <param name="produkt"></param>
		/// <returns></returns>
		public static IEnumerable<BT_EntgeltumwandlungInfo> Liste(BT_Produkt produkt)
		{
			var beginn = produkt.Beginn_DateTime;

			// This kind of product only offers the month before contract start.
			if (produkt.IstPensionskasseMitarbeiter())
			{
				return ListePensionskasseMitarbeiter(beginn);
			}

			return Liste(beginn);
		}

		/// <summary>
		/// Liefert die Liste der verfügbaren Auswahlwerte.
		/// </summary>
		/// <param name="beginn">LV-Beginn</param>
		/// <returns></returns>
		private static IEnumerable<BT_EntgeltumwandlungInfo> Liste(DateTime? beginn)
		{
			yield return VorherigerMonat(beginn);
			yield return ZuBeginnLv(beginn);
		}

		/// <summary>
		/// Liefert die Liste der verfügbaren Auswahlwerte für die Lebensversicherung der Pensionskasse für Mitarbeiter.
		/// </summary>
		/// <param name="beginn">LV-Beginn</param>
		/// <returns></returns>
		private static IEnumerable<BT_EntgeltumwandlungInfo> ListePensionskasseMitarbeiter(DateTime? beginn)
		{
			yield return VorherigerMonat(beginn);
		}

		/// <summary>
		/// Liefert die Liste aller Auswahlwerte.
		/// </summary>
		/// <param name="beginn">LV-Beginn</param>
		/// <returns></returns>
		private static IEnumerable<BT_EntgeltumwandlungInfo> Alle(DateTime? beginn)
		{
			yield return VorherigerMonat(beginn);
			yield return ZuBeginnLv(beginn);
		}

		/// <summary>
		/// Überträgt den übergebenen Schlüssel in die Bipro-Struktur.
		/// </summary>
		/// <param name="auswahl"></param>
		/// <param name="produkt"></param>
		public static void FuelleBipro(string auswahl, BT_Produkt produkt)
		{
			// Unlike the date overload, BAV is not created here and must already exist.
			if (produkt == null || produkt.Beginn_DateTime == null)
			{
				return;
			}

			DateTime datum = produkt.Beginn_DateTime.Value;
			// Every key other than "EinMonatVorher" falls back to the contract start date.
			if (auswahl == "EinMonatVorher")
			{
				datum = produkt.Beginn_DateTime.Value.AddMonths(-1);
			}

			produkt.BAV.Zusagedatum_DateTime = datum;
		}

		/// <summary>
		/// Überträgt das übergebene Datum in die Bipro-Struktur.
		/// </summary>
		/// <param name="datum"></param>
		/// <param name="produkt"></param>
		public static void FuelleBipro(DateTime? datum, BT_Produkt produkt)
		{
			if (produkt == null)
			{
				return;
			}

			if (produkt.BAV == null)
			{
				produkt.BAV = new BT_BAV();
			}

			produkt.BAV.Zusagedatum_DateTime = datum;
		}

		/// <summary>
		/// Gibt text-encoded den Bipro-Wert zurück.
		/// Ist der Bipro-Wert nicht zurück übersetzbar, wird null zurückgegeben.
		/// </summary>
		/// <param name="produkt"></param>
		/// <param name="istSerienangebot"></param>
		/// <returns></returns>
		public static object LeseBipro(BT_Produkt produkt, bool istSerienangebot)
		{
			if (produkt == null || produkt.BAV == null || produkt.BAV.Zusagedatum_DateTime == null)
			{
				return null;
			}

			// For a pension commitment outside a series offer the stored date is returned as a
			// date rather than a key.
			if ((produkt.IstPensionszusage() || produkt.IstAuslagerungPensionszusage()) && !istSerienangebot)
			{
				return produkt.BAV.Zusagedatum_DateTime;
			}

			if (produkt.Beginn_DateTime != null)
			{
				int bTag = produkt.Beginn_DateTime.Value.Day;
				int bMon = produkt.Beginn_DateTime.Value.Month;
				int bJahr = produkt.Beginn_DateTime.Value.Year;

				int zTag = produkt.BAV.Zusagedatum_DateTime.Value.Day;
				int zMon = produkt.BAV.Zusagedatum_DateTime.Value.Month;
				int zJahr = produkt.BAV.Zusagedatum_DateTime.Value.Year;

				// Only the calendar date is compared; the time of day is ignored.
				if (bTag == zTag && bMon == zMon && bJahr == zJahr)
				{
					return "ZuLvBeginn";
				}

				// Compared with AddMonths, so a clamped date (31 March to 28 February)
				// is recognised as well.
				if (produkt.Beginn_DateTime.Value.AddMonths(-1).Date == produkt.BAV.Zusagedatum_DateTime.Value.Date)
				{
					return "EinMonatVorher";
				}
			}

			// A date not matching either choice cannot be read back as a key.
			return null;
		}
	}
}
